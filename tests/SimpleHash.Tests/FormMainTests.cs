using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using SimpleHash.Properties;
using Timer = System.Windows.Forms.Timer;

namespace SimpleHash.Tests
{
    ///<summary>メイン画面の各機能を、Programと同じように作った画面で確かめる</summary>
    [TestFixture, RequiresSTA]
    public class FormMainTests
    {
        ///<summary>「hello\n」のハッシュ値</summary>
        private static readonly string[] HELLO = {
            "B1946AC92492D2347C6235B4D2611184",
            "F572D396FAE9206628714FB2CE00F72E94F2258F",
            "5891B5B522D5DF086D0FF0B110FBD9D21BB4FC7163AF34D08286A2E846F6BE03"
        };
        ///<summary>「other\n」のMD5</summary>
        private const string OTHER_MD5 = "BA7790B1708B71CB2B61B1A30D824712";
        ///<summary>待ち時間の上限 (ms)</summary>
        private const int TIMEOUT = 30000;

        ///<summary>テスト用フォルダ</summary>
        private string folder;
        ///<summary>「hello\n」を書いたファイル</summary>
        private string hello;
        ///<summary>「other\n」を書いたファイル</summary>
        private string other;
        ///<summary>作った画面</summary>
        private List<FormMain> forms;
        ///<summary>閉じたダイアログの文言</summary>
        private List<string> dialogs;
        ///<summary>ダイアログを閉じるタイマ</summary>
        private Timer dialogTimer;

        [SetUp]
        public void setUp()
        {
            Settings.Default.Reset();
            this.folder = Path.Combine(Path.GetTempPath(), "SimpleHashTests-" + Guid.NewGuid());
            Directory.CreateDirectory(this.folder);
            Environment.CurrentDirectory = this.folder;
            this.hello = Path.Combine(this.folder, "hello.txt");
            File.WriteAllText(this.hello, "hello\n");
            this.other = Path.Combine(this.folder, "other.txt");
            File.WriteAllText(this.other, "other\n");
            Clipboard.Clear();
            this.forms = new List<FormMain>();
            this.dialogs = new List<string>();
            this.dialogTimer = new Timer();
            this.dialogTimer.Interval = 100;
            this.dialogTimer.Tick += closeDialogs;
            this.dialogTimer.Start();
        }

        [TearDown]
        public void tearDown()
        {
            this.dialogTimer.Dispose();
            foreach (FormMain form in this.forms)
            {
                MarshalByRefObject remoteObject = (MarshalByRefObject) typeof(FormMain)
                    .GetField("remoteObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                if (remoteObject != null)
                {
                    RemotingServices.Disconnect(remoteObject);
                }
                form.Dispose();
            }
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
            {
                if (channel is IpcServerChannel || channel is IpcClientChannel)
                {
                    ChannelServices.UnregisterChannel(channel);
                }
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(this.folder, true);
        }

        ///<summary>1. 起動時に指定したファイルのハッシュ値を表示する</summary>
        [Test]
        public void fileGivenAtStartShowsItsHashes()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>Programと同じように画面を作って表示する</summary>
        private FormMain show(string fileName)
        {
            FormMain form = new FormMain(fileName);
            this.forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        ///<summary>条件を満たすまでイベントを処理する</summary>
        private void pumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.Less(watch.ElapsedMilliseconds, TIMEOUT, "時間切れ");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        ///<summary>ハッシュ値の取得が終わるまで待つ</summary>
        private void waitForHash(FormMain form)
        {
            this.pumpUntil(() => this.find<Button>(form, "buttonMainOK").Enabled);
        }

        ///<summary>画面のコントロールを名前で探す</summary>
        private T find<T>(FormMain form, string name) where T : Control
        {
            return (T) form.Controls.Find(name, true).Single();
        }

        ///<summary>表のハッシュ値 (MD5, SHA1, SHA256)</summary>
        private string[] rows(FormMain form)
        {
            return this.find<DataGridView>(form, "dataGridViewHash").Rows.Cast<DataGridViewRow>()
                .Select(row => (string) row.Cells[1].Value).ToArray();
        }

        ///<summary>右クリックメニューの項目を名前で探す</summary>
        private ToolStripItem item(FormMain form, string name)
        {
            DataGridView grid = this.find<DataGridView>(form, "dataGridViewHash");
            return new[] { this.find<Panel>(form, "panelMain").ContextMenuStrip, grid.ContextMenuStrip, grid.Columns[1].ContextMenuStrip }
                .Select(menu => menu.Items[name]).Single(found => found != null);
        }

        ///<summary>比較の結果として表示されている画像 (None, OK, NG)</summary>
        private string result(FormMain form)
        {
            return new[] { "None", "OK", "NG" }
                .Single(kind => this.find<PictureBox>(form, "pictureBoxCompareResult" + kind).Visible);
        }

        ///<summary>ファイルをコントロールへドラッグしてドロップする</summary>
        ///<returns>ドラッグ時の効果</returns>
        private DragDropEffects drop(Control target, string fileName)
        {
            DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { fileName }), 0, 0, 0,
                DragDropEffects.All, DragDropEffects.None);
            MethodInfo onDragEnter = typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            onDragEnter.Invoke(target, new object[] { args });
            if (args.Effect == DragDropEffects.Copy)
            {
                MethodInfo onDragDrop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
                onDragDrop.Invoke(target, new object[] { args });
            }
            return args.Effect;
        }

        ///<summary>開いているメッセージボックスやバージョン情報を、文言を記録して閉じる</summary>
        private void closeDialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => !(open is FormMain)).ToArray())
            {
                FormVersion version = dialog as FormVersion;
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (version != null)
                {
                    this.dialogs.Add(version.labelAppName.Text + "|" + version.labelVersion.Text + "|" + version.labelCopyright.Text);
                }
                else
                {
                    this.dialogs.Add(message != null ? (string) message.GetValue(dialog) : dialog.Text);
                }
                dialog.Close();
            }
        }
    }
}

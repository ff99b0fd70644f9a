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

        /// <summary>
        /// Each test starts from default settings, so values saved by
        /// settingsAndPositionAreSavedOnExit or switched off by an earlier test do not leak in.
        /// </summary>
        [SetUp]
        public void setUp()
        {
            Settings.Default.Reset();
            //デバッガと同じく、別スレッドからのコントロール操作を例外にする
            Control.CheckForIllegalCrossThreadCalls = true;
            // A fresh folder per test keeps leftover files from colliding, and as the current
            // directory it is where the send-to shortcut is expected.
            this.folder = Path.Combine(Path.GetTempPath(), "SimpleHashTests-" + Guid.NewGuid());
            Directory.CreateDirectory(this.folder);
            Environment.CurrentDirectory = this.folder;
            this.hello = Path.Combine(this.folder, "hello.txt");
            File.WriteAllText(this.hello, "hello\n");
            this.other = Path.Combine(this.folder, "other.txt");
            File.WriteAllText(this.other, "other\n");
            // An old hash left on the clipboard would otherwise be taken up as the compare value.
            Clipboard.Clear();
            this.forms = new List<FormMain>();
            this.dialogs = new List<string>();
            // This UI-thread timer ticks only while messages are pumped, and it closes modal
            // dialogs so that Show and PerformClick do not block the test.
            this.dialogTimer = new Timer();
            this.dialogTimer.Interval = 100;
            this.dialogTimer.Tick += closeDialogs;
            this.dialogTimer.Start();
        }

        [TearDown]
        public void tearDown()
        {
            // Stopped first so no dialog is closed and recorded while forms are being disposed.
            this.dialogTimer.Dispose();
            foreach (FormMain form in this.forms)
            {
                // A form still published over IPC would make the next form's publishing fail, as
                // failureIsLoggedWithTime shows for two open forms.
                MarshalByRefObject remoteObject = (MarshalByRefObject) typeof(FormMain)
                    .GetField("remoteObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                if (remoteObject != null)
                {
                    RemotingServices.Disconnect(remoteObject);
                }
                form.Dispose();
            }
            // Channels are registered for the whole process and outlive the forms, so they are
            // removed here and every test starts with none.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
            {
                if (channel is IpcServerChannel || channel is IpcClientChannel)
                {
                    ChannelServices.UnregisterChannel(channel);
                }
            }
            // Leave the folder before deleting it recursively.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(this.folder, true);
        }

        ///<summary>1. 起動時に指定したファイルのハッシュ値を表示する</summary>
        [Test]
        public void fileGivenAtStartShowsItsHashes()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            // HELLO is ordered MD5, SHA1, SHA256, the same as the table rows.
            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>2. 表にドロップしたファイルのハッシュ値を表示する</summary>
        [Test]
        public void fileDroppedOnTableShowsItsHashes()
        {
            FormMain form = this.show(null);

            // Copy means the drag was accepted; any other effect means no drop took place.
            Assert.AreEqual(DragDropEffects.Copy, this.drop(this.find<DataGridView>(form, "dataGridViewHash"), this.hello));
            this.waitForHash(form);

            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>3. 起動時のフォルダはエラーを表示して閉じる</summary>
        [Test]
        public void folderAtStartIsRefused()
        {
            // The error box is closed and recorded by the dialog timer; the form then disposes
            // itself.
            FormMain form = this.show(this.folder);
            this.pumpUntil(() => form.IsDisposed);

            Assert.AreEqual(new[] { "フォルダは指定できません。" }, this.dialogs);
        }

        ///<summary>4. 2つ目の起動は開いている画面へファイルを渡して終了する</summary>
        [Test]
        public void secondStartHandsFileToOpenWindow()
        {
            FormMain form = this.show(null);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // The relative hello.txt resolves against WorkingDirectory, the test folder.
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimpleHash.exe") + "\" hello.txt");
            start.WorkingDirectory = this.folder;
            start.UseShellExecute = false;
            using (Process second = Process.Start(start))
            {
                // Pump instead of blocking, so the open form can take the hand-off while the
                // second process waits; exit code 0 means it ended normally.
                this.pumpUntil(() => second.HasExited);
                Assert.AreEqual(0, second.ExitCode);
            }
            // OK may still be enabled before the handed-over file starts calculating, so
            // waitForHash alone could return too early.
            this.pumpUntil(() => this.rows(form)[0] != "---");
            this.waitForHash(form);

            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>5. クリップボードのハッシュ値と比較する</summary>
        [Test]
        public void clipboardHashIsCompared()
        {
            // Lower case on the clipboard is shown in upper case and still compares as OK.
            Clipboard.SetText(HELLO[1].ToLower());
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            Assert.AreEqual(HELLO[1], this.find<TextBox>(form, "textBoxCompareHash").Text);
            Assert.AreEqual("（クリップボードから取得）", this.find<Label>(form, "labelCompareHashSource").Text);
            Assert.AreEqual("OK", this.result(form));
        }

        ///<summary>5. 結果の表示後にクリップボードへ入ったハッシュ値とも比較する</summary>
        [Test]
        public void laterClipboardHashIsCompared()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);
            // With an empty clipboard there is nothing to compare.
            Assert.AreEqual("None", this.result(form));

            // Surrounding spaces are trimmed; the form notices clipboard changes on its own, so
            // pump until the text appears.
            Clipboard.SetText(" " + HELLO[2] + " ");
            this.pumpUntil(() => this.find<TextBox>(form, "textBoxCompareHash").Text == HELLO[2]);
            Assert.AreEqual("OK", this.result(form));

            // MD5 length, so it is compared against the MD5 row and differs.
            Clipboard.SetText(OTHER_MD5);
            this.pumpUntil(() => this.find<TextBox>(form, "textBoxCompareHash").Text == OTHER_MD5);
            Assert.AreEqual("NG", this.result(form));
        }

        ///<summary>6. 下のパネルにドロップした別ファイルと比較する</summary>
        [Test]
        public void secondFileDroppedOnPanelIsCompared()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            // A drop on the panel feeds the compare box only; the table keeps the first file's
            // hashes.
            Assert.AreEqual(DragDropEffects.Copy, this.drop(this.find<Panel>(form, "panelMain"), this.other));
            this.waitForHash(form);

            TextBox compare = this.find<TextBox>(form, "textBoxCompareHash");
            ToolTip toolTip = (ToolTip) typeof(FormMain)
                .GetField("toolTipCompareHash", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.AreEqual(OTHER_MD5, compare.Text);
            Assert.AreEqual("（ファイルから取得）", this.find<Label>(form, "labelCompareHashSource").Text);
            Assert.AreEqual(this.other, toolTip.GetToolTip(compare));
            Assert.AreEqual("NG", this.result(form));
            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>7. すべてのハッシュ値、または選んだ1つをコピーする</summary>
        [Test]
        public void hashesAreCopied()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            this.item(form, "toolStripMenuItemAllCopy").PerformClick();
            // Each line is "name: hash" and ends with a newline, the last one included.
            Assert.AreEqual("MD5: " + HELLO[0] + Environment.NewLine + "SHA1: " + HELLO[1] + Environment.NewLine +
                            "SHA256: " + HELLO[2] + Environment.NewLine, Clipboard.GetText());

            this.find<DataGridView>(form, "dataGridViewHash").Rows[1].Selected = true;
            this.item(form, "toolStripMenuItemCopy").PerformClick();
            Assert.AreEqual(HELLO[1] + Environment.NewLine, Clipboard.GetText());
        }

        ///<summary>8. 設定メニューで外した形式は計算せず、後から計算する (9. の形式の切り替えも通る)</summary>
        [Test]
        public void switchedOffHashIsCalculatedOnRequest()
        {
            FormMain form = this.show(null);
            // SHA1 is on after Reset, so this click switches it off and its row stays "---".
            this.item(form, "toolStripMenuItemSHA1").PerformClick();
            this.drop(this.find<DataGridView>(form, "dataGridViewHash"), this.hello);
            this.waitForHash(form);
            Assert.AreEqual(new[] { HELLO[0], "---", HELLO[2] }, this.rows(form));

            this.find<DataGridView>(form, "dataGridViewHash").Rows[1].Selected = true;
            Assert.IsTrue(this.item(form, "toolStripMenuItemCalculate").Available);
            this.item(form, "toolStripMenuItemCalculate").PerformClick();
            this.waitForHash(form);

            Assert.AreEqual(HELLO, this.rows(form));
        }

        ///<summary>9. 「送る」への登録でショートカットを作り、解除で消す</summary>
        [Test]
        public void sendToRegistrationCreatesAndDeletesShortcut()
        {
            FormMain form = this.show(null);
            string shortcut = Path.Combine(this.folder, "ハッシュ値取得 (SimpleHash).lnk");

            this.item(form, "toolStripMenuItemSendTo").PerformClick();
            StringAssert.Contains("TargetPath=" + Application.ExecutablePath, File.ReadAllText(shortcut));

            // A second click removes the registration; no dialog means neither step reported an
            // error.
            this.item(form, "toolStripMenuItemSendTo").PerformClick();
            Assert.IsFalse(File.Exists(shortcut));
            Assert.IsEmpty(this.dialogs);
        }

        ///<summary>10. 入力した文字列のハッシュ値を表示する (空の間は選べない)</summary>
        [Test]
        public void typedStringShowsItsHashes()
        {
            FormMain form = this.show(null);
            ToolStripItem textBox = this.item(form, "toolStripTextBoxGetHash");
            ToolStripItem getHash = this.item(form, "toolStripMenuItemGetHash");

            textBox.Text = "abc";
            Assert.IsTrue(getHash.Enabled);
            getHash.PerformClick();

            Assert.AreEqual(new[] {
                "900150983CD24FB0D6963F7D28E17F72",
                "A9993E364706816ABA3E25717850C26C9CD0D89D",
                "BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD"
            }, this.rows(form));
            // An empty text disables the menu item again.
            textBox.Text = "";
            Assert.IsFalse(getHash.Enabled);
        }

        ///<summary>11. バージョン情報を表示する</summary>
        [Test]
        public void versionDialogShowsTitleVersionAndCopyright()
        {
            FormMain form = this.show(null);

            this.item(form, "toolStripMenuItemVersion").PerformClick();

            // closeDialogs joins the three labels with "|".
            Assert.AreEqual(new[] { "SimpleHash|Version 1.0|Copyright © 2014" }, this.dialogs);
        }

        ///<summary>12. 終了時に設定と位置を保存し、クリップボードのハッシュ値を消す</summary>
        [Test]
        public void settingsAndPositionAreSavedOnExit()
        {
            // Program.Main runs its own message loop and returns only when the form closes, so a
            // timer plays the user.
            Point location = Point.Empty;
            Timer user = new Timer();
            user.Interval = 100;
            user.Tick += (sender, e) =>
            {
                FormMain form = Application.OpenForms.OfType<FormMain>().SingleOrDefault();
                if (form == null || !this.find<Button>(form, "buttonMainOK").Enabled || this.rows(form)[0] == "---")
                {
                    return;
                }
                // Stopped before acting so a later tick cannot run the steps twice.
                user.Stop();
                // Added so tearDown disconnects this form's remote object.
                this.forms.Add(form);
                this.item(form, "toolStripMenuItemSHA1").PerformClick();
                this.item(form, "toolStripMenuItemLower").PerformClick();
                form.Location = new Point(123, 45);
                // Read back from the form rather than taken from the literal, in case the window
                // adjusts the requested position.
                location = form.Location;
                Clipboard.SetText(this.rows(form)[0]);
                this.find<Button>(form, "buttonMainOK").PerformClick();
            };
            user.Start();

            typeof(FormMain).Assembly.GetType("SimpleHash.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { this.hello } });
            user.Dispose();

            Assert.AreEqual("", Clipboard.GetText());
            // Change the in-memory values and then reload, so the asserts pass only if Main saved
            // the settings.
            Settings.Default.CalculateSHA1 = true;
            Settings.Default.CharactorCasingLower = false;
            Settings.Default.Reload();
            Assert.IsFalse(Settings.Default.CalculateSHA1);
            Assert.IsTrue(Settings.Default.CharactorCasingLower);
            Assert.AreEqual(location, new Point(Settings.Default.LastLocationX, Settings.Default.LastLocationY));
        }

        ///<summary>13. 失敗を時刻付きでログに残す (公開に失敗した画面も開く)</summary>
        [Test]
        public void failureIsLoggedWithTime()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimpleHash.log");
            // Deleted first so the match can only come from this run.
            File.Delete(log);

            this.show(null);
            // The first form holds the publication, so this second one fails to publish yet must
            // still open.
            Assert.IsTrue(this.show(null).Visible);

            // Each log line starts with a yyyy/MM/dd HH:mm:ss timestamp.
            StringAssert.IsMatch(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d リモートオブジェクトの公開に失敗しました。", File.ReadAllText(log));
        }

        ///<summary>起動時に存在しないファイルはエラーを表示して閉じる</summary>
        [Test]
        public void missingFileAtStartIsRefused()
        {
            FormMain form = this.show(Path.Combine(this.folder, "missing.txt"));
            this.pumpUntil(() => form.IsDisposed);

            Assert.AreEqual(new[] { "指定ファイルが見つかりません。" }, this.dialogs);
        }

        ///<summary>MD5/SHA1/SHA256のすべては外せない</summary>
        [Test]
        public void lastAlgorithmCannotBeSwitchedOff()
        {
            FormMain form = this.show(null);

            // The third click would leave nothing checked, so it is refused with one dialog and
            // SHA256 stays checked.
            this.item(form, "toolStripMenuItemMD5").PerformClick();
            this.item(form, "toolStripMenuItemSHA1").PerformClick();
            this.item(form, "toolStripMenuItemSHA256").PerformClick();

            Assert.AreEqual(1, this.dialogs.Count);
            StringAssert.StartsWith("MD5/SHA1/SHA256のチェックを", this.dialogs[0]);
            Assert.IsTrue(((ToolStripMenuItem) this.item(form, "toolStripMenuItemSHA256")).Checked);
        }

        ///<summary>ハッシュ値でないクリップボードの文字列は比較対象にしない</summary>
        [Test]
        public void clipboardTextThatIsNotHashIsIgnored()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            // One character short, then the right length with a non-hex first character; both must
            // be ignored.
            foreach (string text in new[] { HELLO[0].Substring(1), "G" + HELLO[0].Substring(1) })
            {
                Clipboard.SetText(text);
                // There is no change to wait for, so sleep, pump once, and check that nothing was
                // taken.
                Thread.Sleep(600);
                Application.DoEvents();
                Assert.AreEqual("", this.find<TextBox>(form, "textBoxCompareHash").Text);
                Assert.AreEqual("None", this.result(form));
            }
        }

        ///<summary>計算しなかった形式の長さのハッシュ値は比較できない (None)</summary>
        [Test]
        public void clipboardHashOfSwitchedOffAlgorithmShowsNone()
        {
            // A 40-character hash matches only SHA1, which is switched off, so it is shown but
            // yields None.
            Clipboard.SetText(HELLO[1]);
            FormMain form = this.show(null);
            this.item(form, "toolStripMenuItemSHA1").PerformClick();
            this.drop(this.find<DataGridView>(form, "dataGridViewHash"), this.hello);
            this.waitForHash(form);

            Assert.AreEqual(HELLO[1], this.find<TextBox>(form, "textBoxCompareHash").Text);
            Assert.AreEqual("None", this.result(form));
        }

        ///<summary>小文字表示にすると表示中のハッシュ値も小文字になる</summary>
        [Test]
        public void lowerCaseRecasesShownHashes()
        {
            FormMain form = this.show(this.hello);
            this.waitForHash(form);

            this.item(form, "toolStripMenuItemLower").PerformClick();

            Assert.AreEqual(HELLO.Select(hash => hash.ToLower()).ToArray(), this.rows(form));
        }

        ///<summary>Programと同じように画面を作って表示する</summary>
        private FormMain show(string fileName)
        {
            // DoEvents lets the load and start-up handlers run before the test touches the form.
            FormMain form = new FormMain(fileName);
            this.forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        ///<summary>条件を満たすまでイベントを処理する</summary>
        private void pumpUntil(Func<bool> condition)
        {
            // Fails with "時間切れ" after TIMEOUT (30 s); the short sleep keeps the loop from
            // spinning.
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
            // OK is disabled while hashes are being calculated.
            this.pumpUntil(() => this.find<Button>(form, "buttonMainOK").Enabled);
        }

        ///<summary>画面のコントロールを名前で探す</summary>
        private T find<T>(FormMain form, string name) where T : Control
        {
            // Single throws when the name is missing or used twice.
            return (T) form.Controls.Find(name, true).Single();
        }

        ///<summary>表のハッシュ値 (MD5, SHA1, SHA256)</summary>
        private string[] rows(FormMain form)
        {
            // Column 1 holds the hash text.
            return this.find<DataGridView>(form, "dataGridViewHash").Rows.Cast<DataGridViewRow>()
                .Select(row => (string) row.Cells[1].Value).ToArray();
        }

        ///<summary>右クリックメニューの項目を名前で探す</summary>
        private ToolStripItem item(FormMain form, string name)
        {
            DataGridView grid = this.find<DataGridView>(form, "dataGridViewHash");
            // Items[name] is null on menus that lack the item, and Single requires that exactly
            // one of the three menus has it.
            return new[] { this.find<Panel>(form, "panelMain").ContextMenuStrip, grid.ContextMenuStrip, grid.Columns[1].ContextMenuStrip }
                .Select(menu => menu.Items[name]).Single(found => found != null);
        }

        ///<summary>比較の結果として表示されている画像 (None, OK, NG)</summary>
        private string result(FormMain form)
        {
            // Exactly one result picture must be visible.
            return new[] { "None", "OK", "NG" }
                .Single(kind => this.find<PictureBox>(form, "pictureBoxCompareResult" + kind).Visible);
        }

        ///<summary>ファイルをコントロールへドラッグしてドロップする</summary>
        ///<returns>ドラッグ時の効果</returns>
        private DragDropEffects drop(Control target, string fileName)
        {
            // Effect starts as None, and OnDragEnter decides it.
            DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { fileName }), 0, 0, 0,
                DragDropEffects.All, DragDropEffects.None);
            // The protected handlers are called through reflection, so no real mouse drag is
            // needed.
            MethodInfo onDragEnter = typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            onDragEnter.Invoke(target, new object[] { args });
            // As in a real drag, a refused drag never reaches the drop.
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
            // Copied with ToArray because closing a form changes OpenForms during the loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => !(open is FormMain)).ToArray())
            {
                FormVersion version = dialog as FormVersion;
                if (version != null)
                {
                    this.dialogs.Add(version.labelAppName.Text + "|" + version.labelVersion.Text + "|" + version.labelCopyright.Text);
                }
                else
                {
                    //Monoのメッセージボックスは本文をmsgbox_textに持つ
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Other dialogs fall back to their title.
                    this.dialogs.Add(message != null ? (string) message.GetValue(dialog) : dialog.Text);
                }
                dialog.Close();
            }
        }
    }
}

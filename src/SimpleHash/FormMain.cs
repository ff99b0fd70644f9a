using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using SimpleHash.Properties;
using Timer = System.Windows.Forms.Timer;

namespace SimpleHash
{
    ///<summary>メイン画面だよ</summary>
    public partial class FormMain : Form
    {
        ///<summary>送るへの登録説明</summary>
        private const string SENDTO_DESCRIPTION = "ハッシュ値取得 (SimpleHash)";
        ///<summary>未取得値</summary>
        private const string DISABLE_HASH = "---";
        ///<summary>クリップボードからの取得ラベル</summary>
        private const string COMPARE_HASH_SOURCE_CLIPBOARD = "（クリップボードから取得）";
        ///<summary>ファイルからの取得ラベル</summary>
        private const string COMPARE_HASH_SOURCE_FILE = "（ファイルから取得）";
        ///<summary>MD5の長さ</summary>
        private const int HASH_LENGTH_MD5 = 32;
        ///<summary>SHA1の長さ</summary>
        private const int HASH_LENGTH_SHA1 = 40;
        ///<summary>SHA256の長さ</summary>
        private const int HASH_LENGTH_SHA256 = 64;
        ///<summary>メインタイマのインターバル (ms)</summary>
        private const int CALCULATE_CHECK_INTERVAL = 100;
        ///<summary>クリップボードチェックタイマのインターバル (ms)</summary>
        private const int CLIPBOARD_CHECK_INTERVAL = 500;
        ///<summary>全形式</summary>
        private const string TYPE_PREFIX_ALL = "ALL|";
        ///<summary>MD5</summary>
        private const string TYPE_PREFIX_MD5 = "MD5|";
        ///<summary>SHA1</summary>
        private const string TYPE_PREFIX_SHA1 = "SHA1|";
        ///<summary>SHA256</summary>
        private const string TYPE_PREFIX_SHA256 = "SHA256|";
        ///<summary>メイン画面へのヘルプ</summary>
        private const string HELP_TOPIC_MAIN = "20147121955556.htm";
        ///<summary>対象ファイルがある時のヘルプ</summary>
        private const string HELP_TOPIC_GET_HASH = "2014712205043364.htm";
        ///<summary>取得済みの時のヘルプ</summary>
        private const string HELP_TOPIC_COPY_CLIPBOARD = "201471220568202.htm";
        ///<summary>比較対象をファイルから取得時のヘルプ</summary>
        private const string HELP_TOPIC_COMPARE_FILE = "2014712211856509.htm";
        ///<summary>比較対象をクリップボードから取得時のヘルプ</summary>
        private const string HELP_TOPIC_COMPARE_CLIPBOARD = "2014712212322922.htm";
        ///<summary>MD5の値</summary>
        private string hashMD5 = DISABLE_HASH;
        ///<summary>SHA1の値</summary>
        private string hashSHA1 = DISABLE_HASH;
        ///<summary>SHA256の値</summary>
        private string hashSHA256 = DISABLE_HASH;
        ///<summary>ヘルプの親となるコントロール</summary>
        private Control helpParentControl = new Control();

        ///<summary>1Mbyteあたりの計算時間 (ms)</summary>
        private int calculateTimePerMbyte;
        ///<summary>計算対象の使用数</summary>
        private int targetHashs;
        ///<summary>取得済みのハッシュ値数</summary>
        private int enableHash;
        ///<summary>対象ファイル名</summary>
        private string targetFileName;
        ///<summary>対象ファイルサイズ (Mbyte)</summary>
        private int targetFileMbyteSize;
        ///<summary>計算対象のアップデートガー値</summary>
        private int targetProgressMaximum;
        ///<summary>比較対象ファイル名</summary>
        private string compareFileName;
        ///<summary>比較対象ハッシュ値</summary>
        private string compareHash;
        ///<summary>メインタイマ</summary>
        private Timer calculateHashTimer;
        ///<summary>クリップボードチェックタイマ</summary>
        private Timer clipboardCheckTimer;
        ///<summary>Shell連携用のリモートオブジェクト</summary>
        private IpcSharedInfo remoteObject;
        ///<summary>ヘルプファイルへのパス</summary>
        private string helpPath;

        ///<summary>invokeで呼び出すためのデリゲート</summary>
        private delegate void getSettingHashDelegate();

        ///<summary>メイン画面を作るよ</summary>
        ///<param name="fileName">対象ファイル名</param>
        public FormMain(string fileName)
        {
            // Must come first: every control field used below, including the grid rows, menus and
            // worker, is created by the designer method.
            InitializeComponent();

            // Null means the window was opened without a file; Shown then leaves the grid empty,
            // and only a drop on the grid or the string-hash menu can start work.
            this.targetFileName = fileName;

            // The help file is looked for next to the executable under the same base name, the
            // .exe extension swapped for .chm; the path is lowercased first so an upper-case
            // extension also matches.
            this.helpPath = Application.ExecutablePath.ToLower().Replace(".exe", ".chm");
            if (!File.Exists(helpPath))
            {
                // A null help path is what Load checks to hide the title-bar help button.
                this.helpPath = null;
            }

            //リモートオブジェクトの公開を開始
            try
            {
                // Publishes an IPC server channel named SimpleHashServer so that another launch of
                // the program can pass its file to this window; if any step fails, the catch below
                // leaves remoteObject null.
                IpcServerChannel serverChannel = new IpcServerChannel("SimpleHashServer");
                //セキュリティはチャネルが対応する時だけ要求する (Monoのチャネルは非対応のため実行時に確かめる)
                ChannelServices.RegisterChannel(serverChannel, (object) serverChannel is ISecurableChannel);
                remoteObject = new IpcSharedInfo();
                // The shared object is exposed under the URI SimpleHashClient; Load subscribes
                // OtherProcess_Request to its Calculate event, which is how requests from other
                // processes reach this window.
                RemotingServices.Marshal(remoteObject, "SimpleHashClient", typeof(IpcSharedInfo));
            }
            catch (Exception e)
            {
                // Failure is only logged; the window still works on its own but will not receive
                // requests from other processes.
                Program.putDebugLog("リモートオブジェクトの公開に失敗しました。" + Environment.NewLine + e);
            }
        }

        /// <summary>
        /// Restores settings and window state, fills the grid's three fixed rows, creates both
        /// timers and rejects a folder or drive argument before wiring remote requests; no hashing
        /// starts here, that waits for Shown.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            //設定のバージョンアップグレードを確認
            if (Settings.Default.UpgradeRequired)
            {
                // Upgrade carries over values stored by an earlier build of the settings; clearing
                // the flag and saving at once makes this happen only on the first start after such
                // a change.
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }

            //1Mbyteあたりの計算時間取得
            this.calculateTimePerMbyte = Settings.Default.CalculateTimePerMbyte;

            //タイトル表示
            AssemblyTitleAttribute aTitle =
                (AssemblyTitleAttribute) Attribute.GetCustomAttribute(
                    System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            // The window title comes from the assembly's title attribute; the version dialog
            // reuses this.Text as the application name.
            this.Text = aTitle.Title;

            //フォーム位置の指定
            if (Settings.Default.LastLocationX >= 0)
            {
                // A negative X is taken to mean no position has been saved, so the default start
                // position is kept; FormClosed writes the last location back.
                this.StartPosition = FormStartPosition.Manual;
                this.DesktopLocation = new System.Drawing.Point(Settings.Default.LastLocationX,
                    Settings.Default.LastLocationY);
            }

            //ヘルプファイルがなければヘルプリンクをOFFにする
            if (this.helpPath == null)
            {
                // Without a help file the title-bar help button is hidden; the HelpRequested
                // handlers stay attached.
                this.HelpButton = false;
            }

            //初期状態の表示
            this.dataGridViewHash.Rows.Add("MD5", this.hashMD5);
            // Rows are added in the fixed order MD5, SHA1, SHA256, and the rest of the class
            // addresses them only by index 0, 1 and 2; every value starts as the placeholder ---.
            this.dataGridViewHash.Rows.Add("SHA1", this.hashSHA1);
            this.dataGridViewHash.Rows.Add("SHA256", this.hashSHA256);

            //各メニューの状態を設定から反映する
            this.toolStripMenuItemMD5.CheckedChanged -= toolStripMenuItemMD5_CheckedChanged;
            this.toolStripMenuItemSHA1.CheckedChanged -= toolStripMenuItemSHA1_CheckedChanged;
            this.toolStripMenuItemSHA256.CheckedChanged -= toolStripMenuItemSHA256_CheckedChanged;
            this.toolStripMenuItemSendTo.CheckedChanged -= toolStripMenuItemSendTo_CheckedChanged;
            // The four CheckedChanged handlers were detached just above, so loading saved states
            // here neither shows the cannot-uncheck-all warning nor creates or deletes the Send To
            // shortcut.
            this.toolStripMenuItemMD5.Checked = Settings.Default.CalculateMD5;
            this.toolStripMenuItemSHA1.Checked = Settings.Default.CalculateSHA1;
            this.toolStripMenuItemSHA256.Checked = Settings.Default.CalculateSHA256;
            // The lower-case item keeps its handler; if the saved state differs, the handler
            // recases the stored values, which are still ---, and rewrites the grid cells to the
            // same text.
            this.toolStripMenuItemLower.Checked = Settings.Default.CharactorCasingLower;
            // The Send To check mark follows whether the shortcut file exists, not a saved
            // setting, so a shortcut removed by hand shows as unchecked on the next start.
            string path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.SendTo), SENDTO_DESCRIPTION + ".lnk");
            if (File.Exists(path))
            {
                this.toolStripMenuItemSendTo.Checked = true;
            }
            else
            {
                this.toolStripMenuItemSendTo.Checked = false;
            }
            this.textBoxCompareHash.Text = "";
            // The read-only comparison box gets the same casing style as the hash display; the
            // lower-case handler later switches both together.
            if (Settings.Default.CharactorCasingLower)
            {
                this.textBoxCompareHash.CharacterCasing = CharacterCasing.Lower;
            }
            else
            {
                this.textBoxCompareHash.CharacterCasing = CharacterCasing.Upper;
            }
            // Handlers are reattached only after every state is set, so from here on user clicks
            // are validated and applied.
            this.toolStripMenuItemMD5.CheckedChanged += toolStripMenuItemMD5_CheckedChanged;
            this.toolStripMenuItemSHA1.CheckedChanged += toolStripMenuItemSHA1_CheckedChanged;
            this.toolStripMenuItemSHA256.CheckedChanged += toolStripMenuItemSHA256_CheckedChanged;
            this.toolStripMenuItemSendTo.CheckedChanged += toolStripMenuItemSendTo_CheckedChanged;

            //メインタイマの設定を行う
            this.calculateHashTimer = new Timer();
            // The calculation timer only moves the progress bar and adjusts the per-megabyte
            // estimate; completion itself is reported by the worker. It stays off until a run
            // starts.
            this.calculateHashTimer.Tick += checkCalculateHash;
            this.calculateHashTimer.Interval = CALCULATE_CHECK_INTERVAL;
            this.calculateHashTimer.Enabled = false;

            //クリップボードチェックタイマの設定を行う
            this.clipboardCheckTimer = new Timer();
            // The clipboard timer is enabled only after a run yields at least one target hash, and
            // every run start turns it off so the comparison box is not rewritten during a run.
            this.clipboardCheckTimer.Tick += checkClipboard;
            this.clipboardCheckTimer.Interval = CLIPBOARD_CHECK_INTERVAL;
            this.clipboardCheckTimer.Enabled = false;

            //指定フォルダエラー
            if (this.targetFileName != null && Directory.Exists(this.targetFileName))
            {
                string kind;
                // A path ending in a colon or colon-backslash, for example C: or C:\, is reported
                // as a drive; any other existing directory as a folder.
                if (this.targetFileName.EndsWith(":") || this.targetFileName.EndsWith(":\\"))
                {
                    kind = "ドライブ";
                }
                else
                {
                    kind = "フォルダ";
                }
                MessageBox.Show(kind + "は指定できません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here also skips the remote subscription below, so a rejected launch
                // never takes requests from other processes.
                Close();
                return;
            }

            //リモートオブジェクトのイベント設定 (公開に失敗した時は他の起動からの依頼を受けない)
            if (remoteObject != null)
            {
                // Subscribed last, so no request is handled before the timers and grid rows that
                // getSettingHash touches exist.
                remoteObject.Calculate += OtherProcess_Request;
            }
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            //読み込み時に閉じた画面では何もしない (Monoは閉じた後にもShownを呼ぶ)
            if (this.IsDisposed)
            {
                return;
            }

            // With no file argument the copy and calculate items are hidden, any default grid
            // selection is cleared and the comparison panel refuses drops, leaving the window
            // waiting for a grid drop or the string-hash menu.
            if (this.targetFileName == null)
            {
                this.toolStripMenuItemAllCopy.Visible = false;
                this.toolStripMenuItemCopy.Visible = false;
                this.toolStripMenuItemCalculate.Visible = false;
                foreach (DataGridViewRow row in this.dataGridViewHash.SelectedRows)
                {
                    row.Selected = false;
                }
                this.panelMain.AllowDrop = false;
            }
            else
            {
                //ファイルが見つからない時はエラー終了
                if (!File.Exists(this.targetFileName))
                {
                    MessageBox.Show("指定ファイルが見つかりません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }

                // getSettingHash shows its own access-denied message and rethrows, so the catch
                // closes the window instead of leaving it idle with no usable target.
                try
                {
                    //指定ファイルのハッシュ値を取得する
                    getSettingHash();
                }
                catch (Exception)
                {
                    Close();
                }
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            //存在するなら終了時にクリップボードのハッシュ値をクリアする
            if (this.targetFileName != null && this.enableHash > 0)
            {
                // Only a clipboard value that passes the hash-shape test of getClipboardHash is
                // cleared, so unrelated clipboard text is left alone; nothing is cleared when no
                // target hash was ever computed.
                string clipboardHash = getClipboardHash();
                if (clipboardHash != null)
                {
                    Clipboard.Clear();
                }
            }

            //メニューの状態を設定に保存する
            Settings.Default.CalculateMD5 = this.toolStripMenuItemMD5.Checked;
            // Menu states are copied into Settings.Default, the same properties Load reads back
            // and that getSettingHash and the worker consult to decide what to compute.
            Settings.Default.CalculateSHA1 = this.toolStripMenuItemSHA1.Checked;
            Settings.Default.CalculateSHA256 = this.toolStripMenuItemSHA256.Checked;
            Settings.Default.CharactorCasingLower = this.toolStripMenuItemLower.Checked;

            //1Mbyteの計算時間を保存する
            Settings.Default.CalculateTimePerMbyte = this.calculateTimePerMbyte;

            //位置を覚えるようにする
            Settings.Default.LastLocationX = Location.X;
            // The learned per-megabyte time and the window position are stored too; Load treats
            // LastLocationX >= 0 as a saved position to reapply.
            Settings.Default.LastLocationY = Location.Y;
        }

        private void toolStripMenuItemAllCopy_Click(object sender, EventArgs e)
        {
            // Builds one line per computed hash, for example "MD5: " plus the hex and a newline,
            // skipping any row that still shows ---.
            string text = "";
            if (this.hashMD5 != DISABLE_HASH)
            {
                text += "MD5: " + this.hashMD5 + Environment.NewLine;
            }
            if (this.hashSHA1 != DISABLE_HASH)
            {
                text += "SHA1: " + this.hashSHA1 + Environment.NewLine;
            }
            if (this.hashSHA256 != DISABLE_HASH)
            {
                text += "SHA256: " + this.hashSHA256 + Environment.NewLine;
            }
            Clipboard.SetText(text);
        }

        private void dataGridViewHash_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Hovering selects the row under the mouse only while idle (OK enabled) and after at
            // least one hash exists; the header has row index -1 and is ignored. The selection
            // fires SelectionChanged, which prepares the context menu for that row.
            if (this.buttonMainOK.Enabled && enableHash > 0 && e.RowIndex >= 0)
            {
                this.dataGridViewHash.Rows[e.RowIndex].Selected = true;
            }
        }

        private void dataGridViewHash_SelectionChanged(object sender, EventArgs e)
        {
            // The value menu offers Copy when the selected row holds a hash and Calculate when it
            // still shows ---; for example, SHA256 unchecked during the last run leaves that row
            // at --- and offers to compute it alone.
            if (this.dataGridViewHash.SelectedRows.Count >= 1 && this.targetFileName != null)
            {
                string value = (String) this.dataGridViewHash.SelectedRows[0].Cells[1].Value;
                if (value == DISABLE_HASH)
                {
                    this.toolStripMenuItemCopy.Visible = false;
                    this.toolStripMenuItemCalculate.Visible = true;
                }
                else
                {
                    this.toolStripMenuItemCopy.Visible = true;
                    this.toolStripMenuItemCalculate.Visible = false;
                }
            }
            else
            {
                if (this.dataGridViewHash.SelectedRows.Count >= 1)
                {
                    // Without a target file no row may stay selected, so any selection is undone
                    // at once.
                    this.dataGridViewHash.SelectedRows[0].Selected = false;
                }
            }
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            //1行指定されていないなら何もしない
            if (this.dataGridViewHash.SelectedRows.Count <= 0)
            {
                return;
            }
            // The selected row's value is copied followed by a newline.
            Clipboard.SetText((String) this.dataGridViewHash.SelectedRows[0].Cells[1].Value + Environment.NewLine);
        }

        private void toolStripMenuItemCalculate_Click(object sender, EventArgs e)
        {
            //1行指定されていないなら何もしない
            if (this.dataGridViewHash.SelectedRows.Count <= 0)
            {
                return;
            }

            //ファイル指定がなければ何もしない
            if (this.targetFileName == null)
            {
                this.targetFileName = null;
                return;
            }

            //ファイル消失時の処理
            if (!File.Exists(this.targetFileName))
            {
                MessageBox.Show(
                    ("指定ファイルが見つかりません。" + Environment.NewLine + "画面表示中に削除またはリネームされました。"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The target is dropped so the window no longer treats the vanished file as
                // current.
                this.targetFileName = null;
                return;
            }

            //設定に従ってハッシュ値の取得を開始する
            this.clipboardCheckTimer.Enabled = false;
            // Same lock-down as the other run starts: drops, the OK button and all three context
            // menus are disabled, and SelectionChanged is detached because the worker selects rows
            // to show progress; RunWorkerCompleted undoes every step.
            this.dataGridViewHash.AllowDrop = false;
            this.panelMain.AllowDrop = false;
            this.dataGridViewHash.SelectionChanged -= dataGridViewHash_SelectionChanged;
            this.buttonMainOK.Text = "取得中";
            this.buttonMainOK.Update();
            this.buttonMainOK.Enabled = false;
            this.contextMenuStripTableTitle.Enabled = false;
            this.contextMenuStripTableValue.Enabled = false;
            this.contextMenuStripSetting.Enabled = false;
            // A single-hash run uses targetProgressMaximum, the per-hash tick budget kept from the
            // last full run of this file, rather than a total for several algorithms.
            this.progressBarCalculation.Maximum = this.targetProgressMaximum;
            this.progressBarCalculation.Value = 0;
            this.progressBarCalculation.Visible = true;

            // targetHashs is set to 1 so the completion handler divides the bar maximum by one
            // when it judges this run.
            this.targetHashs = 1;
            string type;
            // The selected row index maps to the algorithm prefix; any index other than 0 and 1 is
            // treated as SHA256, in line with the fixed row order.
            switch (this.dataGridViewHash.SelectedRows[0].Index)
            {
                case 0:
                    type = TYPE_PREFIX_MD5;
                    break;
                case 1:
                    type = TYPE_PREFIX_SHA1;
                    break;
                default:
                    type = TYPE_PREFIX_SHA256;
                    break;
            }
            // The argument is prefix plus path, for example "SHA1|" followed by the file path;
            // since the path equals targetFileName, the worker stores the digest in the target's
            // field and increments enableHash.
            this.backgroundWorkerHash.RunWorkerAsync(type + this.targetFileName);
            this.calculateHashTimer.Enabled = true;
        }

        private void dataGridViewHash_MouseLeave(object sender, EventArgs e)
        {
            //行選択状態を解除する
            if (this.buttonMainOK.Enabled)
            {
                // Leaving the grid clears the hover selection, but not during a run, when the
                // worker uses the selection to mark the algorithm being computed.
                foreach (DataGridViewRow row in this.dataGridViewHash.SelectedRows)
                {
                    row.Selected = false;
                }
            }
        }

        private void contextMenuStripSetting_Opening(object sender, CancelEventArgs e)
        {
            // Clearing the text each time the menu opens also disables the string-hash item
            // through the TextChanged handler, so an old entry is not hashed again by accident.
            this.toolStripTextBoxGetHash.Text = "";
        }

        private void toolStripMenuItemMD5_CheckedChanged(object sender, EventArgs e)
        {
            // If this uncheck would leave none of the three algorithms checked, the warning is
            // shown and the check restored, so a full run has at least one algorithm to compute.
            if (!this.toolStripMenuItemMD5.Checked && !this.toolStripMenuItemSHA1.Checked &&
                !this.toolStripMenuItemSHA256.Checked)
            {
                MessageBox.Show(("MD5/SHA1/SHA256のチェックを" + Environment.NewLine + "すべて外すことはできません。"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The handler is detached while re-checking so that setting Checked does not
                // re-enter this method and show the warning again.
                this.toolStripMenuItemMD5.CheckedChanged -= toolStripMenuItemMD5_CheckedChanged;
                this.toolStripMenuItemMD5.Checked = true;
                this.toolStripMenuItemMD5.CheckedChanged += toolStripMenuItemMD5_CheckedChanged;
            }
        }

        private void toolStripMenuItemSHA1_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the MD5 handler, applied to the SHA1 item.
            if (!this.toolStripMenuItemMD5.Checked && !this.toolStripMenuItemSHA1.Checked &&
                !this.toolStripMenuItemSHA256.Checked)
            {
                MessageBox.Show(("MD5/SHA1/SHA256のチェックを" + Environment.NewLine + "すべて外すことはできません。"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Detached while re-checking to avoid re-entering this handler.
                this.toolStripMenuItemSHA1.CheckedChanged -= toolStripMenuItemSHA1_CheckedChanged;
                this.toolStripMenuItemSHA1.Checked = true;
                this.toolStripMenuItemSHA1.CheckedChanged += toolStripMenuItemSHA1_CheckedChanged;
            }
        }

        private void toolStripMenuItemSHA256_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the MD5 handler, applied to the SHA256 item.
            if (!this.toolStripMenuItemMD5.Checked && !this.toolStripMenuItemSHA1.Checked &&
                !this.toolStripMenuItemSHA256.Checked)
            {
                MessageBox.Show(("MD5/SHA1/SHA256のチェックを" + Environment.NewLine + "すべて外すことはできません。"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Detached while re-checking to avoid re-entering this handler.
                this.toolStripMenuItemSHA256.CheckedChanged -= toolStripMenuItemSHA256_CheckedChanged;
                this.toolStripMenuItemSHA256.Checked = true;
                this.toolStripMenuItemSHA256.CheckedChanged += toolStripMenuItemSHA256_CheckedChanged;
            }
        }

        private void toolStripMenuItemLower_CheckedChanged(object sender, EventArgs e)
        {
            // Recasing the stored strings is enough because every hash here is hex; the ---
            // placeholder is unaffected by either direction.
            if (this.toolStripMenuItemLower.Checked)
            {
                this.hashMD5 = this.hashMD5.ToLower();
                this.hashSHA1 = this.hashSHA1.ToLower();
                this.hashSHA256 = this.hashSHA256.ToLower();
                this.textBoxCompareHash.CharacterCasing = CharacterCasing.Lower;
            }
            else
            {
                this.hashMD5 = this.hashMD5.ToUpper();
                this.hashSHA1 = this.hashSHA1.ToUpper();
                this.hashSHA256 = this.hashSHA256.ToUpper();
                this.textBoxCompareHash.CharacterCasing = CharacterCasing.Upper;
            }
            // The grid cells are rewritten by row index from the recased fields.
            this.dataGridViewHash.Rows[0].Cells[1].Value = this.hashMD5;
            this.dataGridViewHash.Rows[1].Cells[1].Value = this.hashSHA1;
            this.dataGridViewHash.Rows[2].Cells[1].Value = this.hashSHA256;
            // Update repaints the comparison box right away after its casing style changes.
            this.textBoxCompareHash.Update();
        }

        private void toolStripMenuItemSendTo_CheckedChanged(object sender, EventArgs e)
        {
            // Creates or removes the Send To shortcut through the Windows Script Host COM objects.
            // It acts only on a mismatch: checked with no file creates one, unchecked with a file
            // deletes it, and the other two cases do nothing.
            IWshRuntimeLibrary.WshShell shell = null;
            IWshRuntimeLibrary.IWshShortcut shortcut = null;
            try
            {
                string shortcutFile = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.SendTo), SENDTO_DESCRIPTION + ".lnk");
                // Whether the shortcut exists is read once and used for both branches.
                bool fileExists = File.Exists(shortcutFile);
                if (this.toolStripMenuItemSendTo.Checked && !fileExists)
                {
                    shell = new IWshRuntimeLibrary.WshShell();
                    shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFile);
                    shortcut.TargetPath = Application.ExecutablePath;
                    shortcut.WindowStyle = 1; // 通常サイズ
                    shortcut.Description = SENDTO_DESCRIPTION;
                    // The ",0" suffix selects the first icon inside the executable as the shortcut
                    // icon.
                    shortcut.IconLocation = Application.ExecutablePath + ",0";
                    shortcut.Save();
                }
                else if (!this.toolStripMenuItemSendTo.Checked)
                {
                    if (fileExists)
                    {
                        File.Delete(shortcutFile);
                    }
                }
            }
            catch (Exception)
            {
                // Errors are swallowed; on the next start Load sets the check mark from whether
                // the file exists.
                ;
            }
            finally
            {
                // Both COM wrappers are released in finally even when creation stopped part-way;
                // each is tested for null first because it may never have been created.
                if (shortcut != null && System.Runtime.InteropServices.Marshal.IsComObject(shortcut))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shortcut);
                }
                if (shell != null && System.Runtime.InteropServices.Marshal.IsComObject(shell))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);
                }
            }
        }

        private void toolStripMenuItemGetHash_Click(object sender, EventArgs e)
        {
            //入力を取得する
            string inputString = this.toolStripTextBoxGetHash.Text;

            //各ハッシュ値を取得する（バイト型配列に変換してからハッシュ値を取得）
            byte[] hashArray;
            // Hashes the text typed into the settings menu instead of a file, synchronously on the
            // UI thread and with all three algorithms whatever their check states.
            StringBuilder builder;
            {
                // The string is hashed as its UTF-8 bytes, so a non-ASCII character contributes
                // two to four bytes; the box accepts at most 256 characters.
                byte[] inputArray = Encoding.UTF8.GetBytes(inputString);

                //MD5
                dataGridViewHash.Rows[0].Selected = true;
                MD5Cng md5 = new MD5Cng();
                hashArray = md5.ComputeHash(inputArray);
                md5.Clear();
                builder = new StringBuilder();
                // Each byte becomes two lowercase hex digits, so the 16-byte MD5 digest gives the
                // 32 characters HASH_LENGTH_MD5 expects; SHA1 gives 20 bytes and 40 characters,
                // SHA256 32 bytes and 64.
                foreach (Byte b in hashArray)
                {
                    builder.Append(b.ToString("x2"));
                }
                this.hashMD5 = builder.ToString();

                //SHA1
                dataGridViewHash.Rows[1].Selected = true;
                SHA1Cng sha1 = new SHA1Cng();
                hashArray = sha1.ComputeHash(inputArray);
                sha1.Clear();
                builder = new StringBuilder();
                foreach (Byte b in hashArray)
                {
                    builder.Append(b.ToString("x2"));
                }
                this.hashSHA1 = builder.ToString();

                //SHA256
                dataGridViewHash.Rows[2].Selected = true;
                SHA256Cng sha256 = new SHA256Cng();
                hashArray = sha256.ComputeHash(inputArray);
                sha256.Clear();
                builder = new StringBuilder();
                foreach (Byte b in hashArray)
                {
                    builder.Append(b.ToString("x2"));
                }
                this.hashSHA256 = builder.ToString();
            }

            //大文字指定の時
            if (!this.toolStripMenuItemLower.Checked)
            {
                // The digits come out lowercase, so only the upper-case setting needs a
                // conversion.
                this.hashMD5 = this.hashMD5.ToUpper();
                this.hashSHA1 = this.hashSHA1.ToUpper();
                this.hashSHA256 = this.hashSHA256.ToUpper();
            }

            //見た目の設定
            this.enableHash = 3;
            // enableHash is 3 because all rows now hold values, and targetFileName is set to the
            // literal "none" so code that requires a non-null target, such as row selection, Copy
            // and the clipboard clearing at close, treats the string result as present.
            this.targetFileName = "none";
            this.contextMenuStripTableTitle.Enabled = true;
            this.contextMenuStripTableValue.Enabled = true;
            this.contextMenuStripSetting.Enabled = true;
            this.dataGridViewHash.AllowDrop = true;
            this.clipboardCheckTimer.Enabled = false;
            // Comparison by dropping a second file and clipboard watching are switched off for a
            // string result, and Calculate is hidden because every row already has a value.
            this.panelMain.AllowDrop = false;
            this.toolStripMenuItemAllCopy.Visible = true;
            this.toolStripMenuItemCopy.Visible = true;
            this.toolStripMenuItemCalculate.Visible = false;
            // The input text becomes the tooltip of all six cells where a file path would
            // otherwise appear.
            string tooltipText = "文字列「" + inputString + "」のハッシュ値";
            this.dataGridViewHash.Rows[0].Cells[0].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[1].Cells[0].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[2].Cells[0].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[0].Cells[1].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[1].Cells[1].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[2].Cells[1].ToolTipText = tooltipText;
            this.dataGridViewHash.Rows[0].Cells[1].Value = this.hashMD5;
            this.dataGridViewHash.Rows[1].Cells[1].Value = this.hashSHA1;
            this.dataGridViewHash.Rows[2].Cells[1].Value = this.hashSHA256;
        }

        private void toolStripTextBoxGetHash_TextChanged(object sender, EventArgs e)
        {
            // The string-hash item is enabled only while the box holds text, so an empty string is
            // never hashed from this menu.
            if (toolStripTextBoxGetHash.Text != "")
            {
                this.toolStripMenuItemGetHash.Enabled = true;
            }
            else
            {
                this.toolStripMenuItemGetHash.Enabled = false;
            }
        }

        private void toolStripMenuItemVersion_Click(object sender, EventArgs e)
        {
            FormVersion formVersion = new FormVersion();
            formVersion.labelAppName.Text = this.Text;
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Only the major and minor parts of the assembly version are shown; build and revision
            // are dropped.
            formVersion.labelVersion.Text = "Version " + assembly.GetName().Version.Major + "." +
                                            assembly.GetName().Version.Minor;
            AssemblyCopyrightAttribute aCopyright =
                (AssemblyCopyrightAttribute) Attribute.GetCustomAttribute(
                    System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            formVersion.labelCopyright.Text = aCopyright.Copyright;
            formVersion.ShowDialog(this);
            // The dialog is modal, so it is disposed only after the user closes it.
            formVersion.Dispose();
        }

        private void dataGridViewHash_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // A drop on the grid is accepted only for exactly one existing file; a folder
                // fails File.Exists and several paths fail the count.
                string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
                string filePath = files[0];
                if (files.Length == 1 && File.Exists(filePath))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void dataGridViewHash_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first path is used, which DragEnter has already limited to a single file.
            this.targetFileName = ((string[]) e.Data.GetData(DataFormats.FileDrop))[0];
            try
            {
                // The menu states go into Settings first because getSettingHash and the worker
                // decide what to compute from Settings, not from the menu items.
                Settings.Default.CalculateMD5 = this.toolStripMenuItemMD5.Checked;
                Settings.Default.CalculateSHA1 = this.toolStripMenuItemSHA1.Checked;
                Settings.Default.CalculateSHA256 = this.toolStripMenuItemSHA256.Checked;
                Settings.Default.CharactorCasingLower = this.toolStripMenuItemLower.Checked;

                getSettingHash();
            }
            catch (Exception)
            {
                // getSettingHash rethrows after its access-denied message; clearing the target
                // returns the window to its no-file state.
                this.targetFileName = null;
            }
        }

        private void panelMain_DragEnter(object sender, DragEventArgs e)
        {
            // The comparison panel accepts a file only after the target has at least one hash,
            // only a single existing file, and not the target path itself.
            if (this.targetFileName != null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
                string filePath = files[0];
                if (this.enableHash > 0 && files.Length == 1 && File.Exists(filePath) &&
                    filePath != this.targetFileName)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void panelMain_DragDrop(object sender, DragEventArgs e)
        {
            // The new comparison path is kept in a local and copied to the field only just before
            // the worker starts, after the size check has succeeded.
            string compareFileName = ((string[]) e.Data.GetData(DataFormats.FileDrop))[0];
            this.Activate();

            //指定ファイルのサイズから計算時間を算出する
            int compareProgressMaximum;
            try
            {
                // Size in whole megabytes by integer division, so any file under 1 MB counts as 0.
                int compareFileMbyteSize = (int) (new FileInfo(compareFileName).Length/1024/1024);
                // Expected ticks of the 100 ms timer for one hash: megabytes times milliseconds
                // per megabyte, divided by the tick length; for example 250 MB at 20 ms/MB gives
                // 250*20/100 = 50 ticks, about five seconds, and any result below 10 is raised to
                // 10.
                compareProgressMaximum = compareFileMbyteSize*this.calculateTimePerMbyte/CALCULATE_CHECK_INTERVAL;
                if (compareProgressMaximum < 10)
                {
                    compareProgressMaximum = 10;
                }
            }
            catch (Exception)
            {
                // A failure reading the length stops here, before any control has been disabled,
                // so nothing needs undoing.
                MessageBox.Show("比較対象ファイルへのアクセスが拒否されました。", this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            //各コントロールの無効化
            this.clipboardCheckTimer.Enabled = false;
            // Emptying the clipboard keeps an older hash there from being picked up by the
            // clipboard timer, which restarts at completion and would replace the file-derived
            // comparison value.
            Clipboard.Clear();
            this.dataGridViewHash.AllowDrop = false;
            this.panelMain.AllowDrop = false;
            // SelectionChanged is detached because the worker selects a row while hashing; the
            // completion handler reattaches it.
            this.dataGridViewHash.SelectionChanged -= dataGridViewHash_SelectionChanged;
            this.buttonMainOK.Text = "取得中";
            this.buttonMainOK.Update();
            this.buttonMainOK.Enabled = false;
            this.contextMenuStripTableTitle.Enabled = false;
            this.contextMenuStripTableValue.Enabled = false;
            this.contextMenuStripSetting.Enabled = false;
            // The neutral icon is shown and the old comparison text cleared while the new
            // comparison file is hashed.
            this.pictureBoxCompareResultNone.Visible = true;
            this.pictureBoxCompareResultOK.Visible = false;
            this.pictureBoxCompareResultNG.Visible = false;
            this.labelCompareHashSource.Visible = false;
            this.textBoxCompareHash.Text = "";
            this.progressBarCalculation.Maximum = compareProgressMaximum;
            this.progressBarCalculation.Value = 0;
            this.progressBarCalculation.Visible = true;

            string type;
            // The comparison file is hashed with one algorithm only, the first the target has a
            // value for in the order MD5, SHA1, SHA256; the digest length later picks the same
            // algorithm's target hash, so with only SHA1 computed a 40-character result is checked
            // against hashSHA1.
            if (this.hashMD5 != DISABLE_HASH)
            {
                type = TYPE_PREFIX_MD5;
            }
            else if (this.hashSHA1 != DISABLE_HASH)
            {
                type = TYPE_PREFIX_SHA1;
            }
            else
            {
                type = TYPE_PREFIX_SHA256;
            }
            this.compareFileName = compareFileName;
            // This path differs from targetFileName, so the worker writes into compareHash instead
            // of the target fields and leaves enableHash unchanged.
            this.backgroundWorkerHash.RunWorkerAsync(type + this.compareFileName);
            this.calculateHashTimer.Enabled = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Closing triggers FormClosed, which stores the menu states, timing estimate and
            // position.
            Close();
        }

        ///<summary>invokeして呼び出せるようにしたハッシュ値取得
        ///</summary>
        private void getSettingHash()
        {
            //invoke必要か確認
            if (this.InvokeRequired)
            {
                // Requests from other processes arrive off the UI thread; Invoke reruns this
                // method synchronously on the UI thread, and an exception thrown there surfaces at
                // this call.
                this.Invoke(new getSettingHashDelegate(getSettingHash));
                return;
            }

            //ウィンドウをアクティブにする
            this.Activate();

            //gui作る
            this.enableHash = 0;
            // All earlier results and comparison state are reset: enableHash goes to 0, every row
            // back to ---, and the comparison source label, tooltip, file name and text are
            // cleared, so completion reads a fresh comparison value from the clipboard.
            this.hashMD5 = DISABLE_HASH;
            this.hashSHA1 = DISABLE_HASH;
            this.hashSHA256 = DISABLE_HASH;
            this.dataGridViewHash.Rows[0].Cells[1].Value = this.hashMD5;
            this.dataGridViewHash.Rows[1].Cells[1].Value = this.hashSHA1;
            this.dataGridViewHash.Rows[2].Cells[1].Value = this.hashSHA256;
            this.labelCompareHashSource.Visible = false;
            this.toolTipCompareHash.RemoveAll();
            this.compareFileName = null;
            this.textBoxCompareHash.Text = "";

            //アップデートゲージ調整
            this.targetHashs = 0;
            // targetHashs counts the algorithms enabled in Settings and multiplies the per-hash
            // tick budget into the bar maximum.
            if (Settings.Default.CalculateMD5)
            {
                this.targetHashs++;
            }
            if (Settings.Default.CalculateSHA1)
            {
                this.targetHashs++;
            }
            if (Settings.Default.CalculateSHA256)
            {
                this.targetHashs++;
            }
            int maximumProgressValue;
            try
            {
                // Size in whole megabytes by integer division; reading the length is the step that
                // throws when the file cannot be accessed.
                this.targetFileMbyteSize = (int) (new FileInfo(this.targetFileName).Length/1024/1024);
                // Per-hash budget at the current rate, for example 300 MB at 30 ms/MB gives
                // 300*30/100 = 90 ticks, and with three algorithms the bar maximum is 270.
                this.targetProgressMaximum = this.targetFileMbyteSize*this.calculateTimePerMbyte/CALCULATE_CHECK_INTERVAL;
                maximumProgressValue = this.targetProgressMaximum*this.targetHashs;
                // The total was computed before this floor, so each value is clamped on its own: a
                // 2 MB file at 30 ms/MB gives 0 for both, and both become 10.
                if (this.targetProgressMaximum < 10)
                {
                    this.targetProgressMaximum = 10;
                }
                if (maximumProgressValue < 10)
                {
                    maximumProgressValue = 10;
                }
            }
            catch (Exception)
            {
                // On failure the copy and calculate items are hidden and comparison drops disabled
                // before rethrowing; Shown reacts by closing the window and the grid drop handler
                // by clearing the target.
                MessageBox.Show("指定ファイルへのアクセスが拒否されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.toolStripMenuItemAllCopy.Visible = false;
                this.toolStripMenuItemCopy.Visible = false;
                this.toolStripMenuItemCalculate.Visible = false;
                foreach (DataGridViewRow row in this.dataGridViewHash.SelectedRows)
                {
                    row.Selected = false;
                }
                this.panelMain.AllowDrop = false;
                throw;
            }

            //取得処理開始
            this.clipboardCheckTimer.Enabled = false;
            this.dataGridViewHash.AllowDrop = false;
            this.panelMain.AllowDrop = false;
            // The worker selects rows to mark the running algorithm, so SelectionChanged is
            // detached here and reattached at the end of RunWorkerCompleted.
            this.dataGridViewHash.SelectionChanged -= dataGridViewHash_SelectionChanged;
            this.buttonMainOK.Text = "取得中";
            this.buttonMainOK.Update();
            this.buttonMainOK.Enabled = false;
            this.contextMenuStripTableTitle.Enabled = false;
            this.contextMenuStripTableValue.Enabled = false;
            this.contextMenuStripSetting.Enabled = false;
            this.pictureBoxCompareResultNone.Visible = true;
            this.pictureBoxCompareResultOK.Visible = false;
            this.pictureBoxCompareResultNG.Visible = false;
            this.progressBarCalculation.Maximum = maximumProgressValue;
            this.progressBarCalculation.Value = 0;
            this.progressBarCalculation.Visible = true;
            // The ALL prefix makes the worker compute every algorithm enabled in Settings, in the
            // order MD5, SHA1, SHA256.
            this.backgroundWorkerHash.RunWorkerAsync(TYPE_PREFIX_ALL + this.targetFileName);
            this.calculateHashTimer.Enabled = true;
        }

        ///<summary>非同期でハッシュ値を取得する</summary>
        ///<param name="sender">未使用</param>
        ///<param name="e">無視しないファイル名</param>
        private void backgroundWorkerHash_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The argument is "PREFIX|path", and the part after the
            // first bar is taken as the file name.
            string target = (string) e.Argument;
            string fileName = target.Split('|')[1];

            // A step runs when the prefix names that algorithm, or when the prefix is ALL| and
            // Settings enables it; row selection is marshalled to the UI thread with Invoke.
            if ((target.StartsWith(TYPE_PREFIX_ALL) && Settings.Default.CalculateMD5) ||
                target.StartsWith(TYPE_PREFIX_MD5))
            {
                //MD5
                this.Invoke(new MethodInvoker(() => this.dataGridViewHash.Rows[0].Selected = true));
                string fileMD5 = calculateMD5(fileName);
                if (fileMD5 != null)
                {
                    // Whether the digest belongs to the target or to the comparison file is
                    // decided by comparing the path with targetFileName; a target digest also
                    // increments enableHash, the count the completion and help handlers read.
                    if (fileName == this.targetFileName)
                    {
                        this.hashMD5 = fileMD5;
                        this.enableHash++;
                    }
                    else
                    {
                        this.compareHash = fileMD5;
                    }
                }
                else
                {
                    // A null digest means the file could not be read; a null Result ends the run
                    // at once, skipping the remaining algorithms, and RunWorkerCompleted then
                    // shows the access-denied message.
                    e.Result = null;
                    return;
                }
            }

            if ((target.StartsWith(TYPE_PREFIX_ALL) && Settings.Default.CalculateSHA1) ||
                target.StartsWith(TYPE_PREFIX_SHA1))
            {
                //SHA1
                this.Invoke(new MethodInvoker(() => this.dataGridViewHash.Rows[1].Selected = true));
                string fileSHA1 = calculateSHA1(fileName);
                if (fileSHA1 != null)
                {
                    if (fileName == this.targetFileName)
                    {
                        this.hashSHA1 = fileSHA1;
                        this.enableHash++;
                    }
                    else
                    {
                        this.compareHash = fileSHA1;
                    }
                }
                else
                {
                    e.Result = null;
                    return;
                }
            }

            if ((target.StartsWith(TYPE_PREFIX_ALL) && Settings.Default.CalculateSHA256) ||
                target.StartsWith(TYPE_PREFIX_SHA256))
            {
                //SHA256
                this.Invoke(new MethodInvoker(() => this.dataGridViewHash.Rows[2].Selected = true));
                string fileSHA256 = calculateSHA256(fileName);
                if (fileSHA256 != null)
                {
                    if (fileName == this.targetFileName)
                    {
                        this.hashSHA256 = fileSHA256;
                        this.enableHash++;
                    }
                    else
                    {
                        this.compareHash = fileSHA256;
                    }
                }
                else
                {
                    e.Result = null;
                    return;
                }
            }

            // On success the path itself is the result, which RunWorkerCompleted compares with
            // targetFileName to tell a target run from a comparison run.
            e.Result = fileName;
        }

        ///<summary>ハッシュ値取得の終了チェック</summary>
        ///<param name="sender">システム使用</param>
        ///<param name="e">システム使用</param>
        private void checkCalculateHash(object sender, EventArgs e)
        {
            //プログレスバーカウントアップ
            this.progressBarCalculation.Value += 1;
            // Called every 100 ms on the UI thread during a run. When the bar reaches its maximum
            // before the worker ends, it restarts from 0 and the per-megabyte estimate grows by 1
            // ms, for example 20 to 21, so later budgets are larger.
            if (this.progressBarCalculation.Value == this.progressBarCalculation.Maximum)
            {
                this.progressBarCalculation.Value = 0;
                this.calculateTimePerMbyte++;
            }
        }

        ///<summary>非同期処理完了時</summary>
        ///<param name="sender">未使用</param>
        ///<param name="e">計算よした文字列</param>
        private void backgroundWorkerHash_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //取得処理
            this.calculateHashTimer.Enabled = false;
            // Success needs no exception, a non-null path result and at least one target hash; a
            // comparison run starts only when the target already has one, so its count is above
            // zero.
            if (e.Error == null && e.Result != null && this.enableHash > 0)
            {
                //短すぎたために正常に算出できていない可能性がある場合
                if ((string) e.Result == this.targetFileName)
                {
                    // Only after a run of the target file: when the per-hash budget was at least
                    // 100 ticks, about ten seconds, and the progress test also passes, the
                    // per-megabyte estimate is lowered by 1 with a floor of 1, offsetting the
                    // increases made in checkCalculateHash.
                    if (this.progressBarCalculation.Maximum/this.targetHashs >= CALCULATE_CHECK_INTERVAL &&
                        this.progressBarCalculation.Value/this.progressBarCalculation.Maximum*
                        CALCULATE_CHECK_INTERVAL < 30)
                    {
                        this.calculateTimePerMbyte--;
                        if (this.calculateTimePerMbyte < 1)
                        {
                            this.calculateTimePerMbyte = 1;
                        }
                    }
                    // The per-hash budget is recomputed at the possibly adjusted rate for a later
                    // single-row Calculate, for example 200 MB at 25 ms/MB gives 50 ticks, with a
                    // floor of 10.
                    this.targetProgressMaximum = this.targetFileMbyteSize*this.calculateTimePerMbyte/
                                                 CALCULATE_CHECK_INTERVAL;
                    if (this.targetProgressMaximum < 10)
                    {
                        this.targetProgressMaximum = 10;
                    }
                }

                //大文字の指定がある時は大文字で表示する
                if (!this.toolStripMenuItemLower.Checked)
                {
                    // Digests are produced lowercase, so only the upper-case setting needs
                    // converting; --- placeholders stay as they are.
                    this.hashMD5 = this.hashMD5.ToUpper();
                    this.hashSHA1 = this.hashSHA1.ToUpper();
                    this.hashSHA256 = this.hashSHA256.ToUpper();
                }

                if ((string) e.Result == this.targetFileName)
                {
                    //比較対象ハッシュ値をクリップボードから取得（テキストボックスに値がある時は取得しない）
                    if (this.textBoxCompareHash.Text == "")
                    {
                        // After a target run the comparison value comes from the clipboard only
                        // when the box is empty, as getSettingHash leaves it; a clipboard string
                        // that is not hash-shaped keeps the box empty.
                        this.compareHash = getClipboardHash();
                        if (this.compareHash != null)
                        {
                            if (!this.toolStripMenuItemLower.Checked)
                            {
                                this.compareHash = this.compareHash.ToUpper();
                            }
                            this.labelCompareHashSource.Text = COMPARE_HASH_SOURCE_CLIPBOARD;
                            this.labelCompareHashSource.Visible = true;
                            this.textBoxCompareHash.Text = this.compareHash;
                        }
                    }
                }
                else
                {
                    //比較対象ハッシュ値が取得できているか
                    if (this.compareHash != null)
                    {
                        // A comparison run shows the other file's digest in the display casing,
                        // labels it as taken from a file, and puts that file's path in the box's
                        // tooltip.
                        if (!this.toolStripMenuItemLower.Checked)
                        {
                            this.compareHash = this.compareHash.ToUpper();
                        }
                        this.labelCompareHashSource.Text = COMPARE_HASH_SOURCE_FILE;
                        this.labelCompareHashSource.Visible = true;
                        this.toolTipCompareHash.SetToolTip(this.textBoxCompareHash, this.compareFileName);
                        this.textBoxCompareHash.Text = this.compareHash;
                    }
                    else
                    {
                        this.labelCompareHashSource.Visible = false;
                        this.toolTipCompareHash.RemoveAll();
                        this.compareFileName = null;
                        this.textBoxCompareHash.Text = "";
                    }
                    // Cleared again after a comparison run, for the same reason as before the run:
                    // the restarted clipboard timer must not overwrite the file-derived value.
                    Clipboard.Clear();
                }
                // compareHash only carries the worker's value to this handler and is dropped once
                // shown.
                this.compareHash = null;

                //比較対象ハッシュ値がある時は正しいか判断して描画
                if (this.textBoxCompareHash.Text != "")
                {
                    //しでのハッシュ比較！
                    string checkHash;
                    // The comparison text's length picks the algorithm: 32 characters MD5, 40
                    // SHA1, 64 SHA256. If that algorithm was not computed its field is --- and the
                    // neutral icon is shown, for example a 64-character value when SHA256 was
                    // unchecked.
                    switch (this.textBoxCompareHash.Text.Length)
                    {
                        case HASH_LENGTH_MD5:
                            checkHash = this.hashMD5;
                            break;
                        case HASH_LENGTH_SHA1:
                            checkHash = this.hashSHA1;
                            break;
                        case HASH_LENGTH_SHA256:
                            checkHash = this.hashSHA256;
                            break;
                        default:
                            checkHash = DISABLE_HASH;
                            break;
                    }

                    //ハッシュ値比較結果画面
                    if (checkHash == DISABLE_HASH)
                    {
                        //不正だよ
                        this.pictureBoxCompareResultNone.Visible = true;
                        this.pictureBoxCompareResultOK.Visible = false;
                        this.pictureBoxCompareResultNG.Visible = false;
                    }
                    else if (checkHash == this.textBoxCompareHash.Text)
                    {
                        //一緒だよ！
                        this.pictureBoxCompareResultNone.Visible = false;
                        this.pictureBoxCompareResultOK.Visible = true;
                        this.pictureBoxCompareResultNG.Visible = false;
                    }
                    else
                    {
                        //ケンカだよ
                        this.pictureBoxCompareResultNone.Visible = false;
                        this.pictureBoxCompareResultOK.Visible = false;
                        this.pictureBoxCompareResultNG.Visible = true;
                    }
                }
                else
                {
                    //比較対象ハッシュ値がない時
                    this.pictureBoxCompareResultNone.Visible = true;
                    this.pictureBoxCompareResultOK.Visible = false;
                    this.pictureBoxCompareResultNG.Visible = false;
                }
            }
            else if (e.Error == null)
            {
                //ファイル読み取りエラー
                MessageBox.Show("指定ファイルへのアクセスが拒否されました。", this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                //例外時
                MessageBox.Show("ハッシュ値の取得に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Other worker exceptions, such as a file that vanished before opening, reach here
                // through e.Error and are logged as well as reported.
                Program.putDebugLog("ハッシュ値の取得に失敗しました。" + Environment.NewLine + e.Error);
            }

            //画面更新
            foreach (DataGridViewRow row in this.dataGridViewHash.SelectedRows)
            {
                // Rows selected by the worker are deselected before SelectionChanged is
                // reattached, so no menu update fires for them.
                row.Selected = false;
            }
            this.dataGridViewHash.SelectionChanged += dataGridViewHash_SelectionChanged;
            this.buttonMainOK.Text = "OK";
            this.buttonMainOK.Update();
            this.buttonMainOK.Enabled = true;
            // The copy-all menu is enabled only when a target hash exists; the value menu and
            // settings menu are re-enabled in every case.
            this.contextMenuStripTableTitle.Enabled = (this.enableHash > 0);
            this.contextMenuStripTableValue.Enabled = true;
            this.contextMenuStripSetting.Enabled = true;
            this.progressBarCalculation.Visible = false;
            this.dataGridViewHash.AllowDrop = true;
            // With at least one hash, clipboard watching and comparison drops are turned on and
            // every cell's tooltip shows the target path; with none, the window returns to its
            // no-file state with the target cleared.
            if (this.enableHash > 0)
            {
                this.clipboardCheckTimer.Enabled = true;
                this.panelMain.AllowDrop = true;
                this.toolStripMenuItemAllCopy.Visible = true;
                this.dataGridViewHash.Rows[0].Cells[0].ToolTipText = this.targetFileName;
                this.dataGridViewHash.Rows[1].Cells[0].ToolTipText = this.targetFileName;
                this.dataGridViewHash.Rows[2].Cells[0].ToolTipText = this.targetFileName;
                this.dataGridViewHash.Rows[0].Cells[1].ToolTipText = this.targetFileName;
                this.dataGridViewHash.Rows[1].Cells[1].ToolTipText = this.targetFileName;
                this.dataGridViewHash.Rows[2].Cells[1].ToolTipText = this.targetFileName;
            }
            else
            {
                this.targetFileName = null;
                this.toolStripMenuItemAllCopy.Visible = false;
                this.toolStripMenuItemCopy.Visible = false;
                this.toolStripMenuItemCalculate.Visible = false;
                this.dataGridViewHash.Rows[0].Cells[0].ToolTipText = null;
                this.dataGridViewHash.Rows[1].Cells[0].ToolTipText = null;
                this.dataGridViewHash.Rows[2].Cells[0].ToolTipText = null;
                this.dataGridViewHash.Rows[0].Cells[1].ToolTipText = null;
                this.dataGridViewHash.Rows[1].Cells[1].ToolTipText = null;
                this.dataGridViewHash.Rows[2].Cells[1].ToolTipText = null;
            }
            // The grid is refreshed from the fields last, after any recasing above.
            this.dataGridViewHash.Rows[0].Cells[1].Value = this.hashMD5;
            this.dataGridViewHash.Rows[1].Cells[1].Value = this.hashSHA1;
            this.dataGridViewHash.Rows[2].Cells[1].Value = this.hashSHA256;
        }

        /// <summary>ファイルのMD5ハッシュ値を取得します</summary>
        /// <param name="fileName">対象ファイル名</param>
        /// <returns>取得値を文字列で返します</returns>
        private string calculateMD5(string fileName)
        {
            // Opens the file read-only while letting other readers share it, hashes the whole
            // stream and returns lowercase hex; security and access-denied errors return null, and
            // any other exception propagates to the worker.
            FileStream fileStream = null;
            MD5Cng md5 = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                md5 = new MD5Cng();
                Byte[] bs = md5.ComputeHash(fileStream);
                StringBuilder builder = new StringBuilder();
                foreach (Byte b in bs)
                {
                    // x2 gives two lowercase digits per byte with a leading zero where needed, for
                    // example byte 10 becomes 0a.
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            finally
            {
                // finally releases the algorithm and closes the stream on every exit, including
                // the null returns.
                if (md5 != null)
                {
                    md5.Clear();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>ファイルのSHA1ハッシュ値を取得します</summary>
        /// <param name="fileName">対象ファイル名</param>
        /// <returns>取得値を文字列で返します</returns>
        private string calculateSHA1(string fileName)
        {
            // Same pattern as calculateMD5 with SHA1: a 20-byte digest, 40 hex characters, null on
            // security or access errors.
            FileStream fileStream = null;
            SHA1Cng sha1 = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                sha1 = new SHA1Cng();
                Byte[] bs = sha1.ComputeHash(fileStream);
                StringBuilder builder = new StringBuilder();
                foreach (Byte b in bs)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            finally
            {
                if (sha1 != null)
                {
                    sha1.Clear();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>ファイルのSHA256ハッシュ値を取得します</summary>
        /// <param name="fileName">対象ファイル名</param>
        /// <returns>取得値を文字列で返します</returns>
        private string calculateSHA256(string fileName)
        {
            // Same pattern as calculateMD5 with SHA256: a 32-byte digest, 64 hex characters, null
            // on security or access errors.
            FileStream fileStream = null;
            SHA256Cng sha256 = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                sha256 = new SHA256Cng();
                Byte[] bs = sha256.ComputeHash(fileStream);
                StringBuilder builder = new StringBuilder();
                foreach (Byte b in bs)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            finally
            {
                if (sha256 != null)
                {
                    sha256.Clear();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        ///<summary>クリップボードのハッシュ値を取得する</summary>
        ///<returns>取得値。取得できないときはnullを返す</returns>
        private string getClipboardHash()
        {
            //前後のスペースを外す
            string result = Clipboard.GetText().Trim(' ');
            // Only space characters are stripped; clipboard text that is empty or only spaces
            // gives null.
            if (result == string.Empty)
            {
                return null;
            }

            //長さチェック
            if (result.Length != HASH_LENGTH_MD5 && result.Length != HASH_LENGTH_SHA1 &&
                result.Length != HASH_LENGTH_SHA256)
            {
                // The length must equal one of the three hash lengths, 32, 40 or 64.
                return null;
            }

            //文字チェック
            foreach (char chr in result)
            {
                // Every character must be a hex digit in either case, so a 40-character string
                // containing a single g is rejected.
                if (!Uri.IsHexDigit(chr))
                {
                    return null;
                }
            }

            // The value keeps its original casing; each caller converts it to the display casing.
            return result;
        }

        ///<summary>クリップボードをチェックする
        ///</summary>
        private void checkClipboard(object sender, EventArgs e)
        {
            //クリップボードにハッシュ値があるかチェックする
            string clipboardHash = getClipboardHash();
            // Runs every 500 ms while a target hash exists; anything not hash-shaped is ignored.
            if (clipboardHash == null)
            {
                return;
            }

            //大小文字指定
            if (this.toolStripMenuItemLower.Checked)
            {
                clipboardHash = clipboardHash.ToLower();
            }
            else
            {
                clipboardHash = clipboardHash.ToUpper();
            }

            //クリップボードのハッシュ値が取得できていて、前回取得したものと違うなら再描画して正当性を判断する
            if (this.textBoxCompareHash.Text != clipboardHash)
            {
                //画面更新
                string checkHash;
                // Same length-to-algorithm choice as in RunWorkerCompleted; the box is only
                // updated when the value differs from what is shown, so an unchanged clipboard
                // causes no repaint.
                switch (clipboardHash.Length)
                {
                    case HASH_LENGTH_MD5:
                        checkHash = this.hashMD5;
                        break;
                    case HASH_LENGTH_SHA1:
                        checkHash = this.hashSHA1;
                        break;
                    case HASH_LENGTH_SHA256:
                        checkHash = this.hashSHA256;
                        break;
                    default:
                        checkHash = DISABLE_HASH;
                        break;
                }

                //ハッシュ値比較結果画面
                if (checkHash == DISABLE_HASH)
                {
                    //不正だよ
                    this.pictureBoxCompareResultNone.Visible = true;
                    this.pictureBoxCompareResultOK.Visible = false;
                    this.pictureBoxCompareResultNG.Visible = false;
                }
                else if (checkHash == clipboardHash)
                {
                    //一緒だよ！
                    this.pictureBoxCompareResultNone.Visible = false;
                    this.pictureBoxCompareResultOK.Visible = true;
                    this.pictureBoxCompareResultNG.Visible = false;
                }
                else
                {
                    //ケンカだよ
                    this.pictureBoxCompareResultNone.Visible = false;
                    this.pictureBoxCompareResultOK.Visible = false;
                    this.pictureBoxCompareResultNG.Visible = true;
                }

                this.labelCompareHashSource.Text = COMPARE_HASH_SOURCE_CLIPBOARD;
                this.labelCompareHashSource.Visible = true;
                this.textBoxCompareHash.Text = clipboardHash;

                // A clipboard value replaces any file-derived comparison, so the file tooltip and
                // compareFileName are cleared.
                this.toolTipCompareHash.RemoveAll();
                this.compareFileName = null;
            }
        }

        ///<summary>リモートオブジェクト通知イベント</summary>
        public void OtherProcess_Request(object sender, CalculateEventArgs e)
        {
            ((IpcSharedInfo) sender).Status = 1;

            // The shared object's Status has just been set to 1. This may run off the UI thread;
            // getSettingHash marshals itself. A request is taken only while idle (OK enabled) and
            // is ignored during a run; menu states go to Settings because the run reads Settings.
            if (this.buttonMainOK.Enabled)
            {
                //クライアントから計算依頼が来た時の操作
                Settings.Default.CalculateMD5 = this.toolStripMenuItemMD5.Checked;
                Settings.Default.CalculateSHA1 = this.toolStripMenuItemSHA1.Checked;
                Settings.Default.CalculateSHA256 = this.toolStripMenuItemSHA256.Checked;
                Settings.Default.CharactorCasingLower = this.toolStripMenuItemLower.Checked;
                this.targetFileName = e.TargetFileName;

                // Exceptions from getSettingHash, such as its access-denied rethrow, are not
                // caught here.
                getSettingHash();
            }
        }

        ///<summary>ヘルプを表示する</summary>
        private void FormMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this.helpParentControl, this.helpPath, HelpNavigator.Topic, HELP_TOPIC_MAIN);
        }

        ///<summary>ヘルプを表示する。表示するトピックが状態によって変わる</summary>
        private void dataGridViewHash_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //表示するページを状態から決定する
            string helpTopic;
            // enableHash selects the topic: 0, nothing computed, gives the main page; 3, all rows
            // filled as after string hashing or a full run, the copying page; 1 or 2 the page
            // about getting hashes.
            switch (enableHash)
            {
                case 0:
                    helpTopic = HELP_TOPIC_MAIN;
                    break;
                case 3:
                    helpTopic = HELP_TOPIC_COPY_CLIPBOARD;
                    break;
                default:
                    helpTopic = HELP_TOPIC_GET_HASH;
                    break;
            }

            //ヘルプ表示
            Help.ShowHelp(this.helpParentControl, this.helpPath, HelpNavigator.Topic, helpTopic);
        }

        ///<summary>ヘルプを表示する。表示するトピックが状態によって変わる</summary>
        private void panelMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //表示するページを状態から決定する
            string helpTopic;
            // The clipboard topic is chosen only when the source label is visible and names the
            // clipboard; otherwise, including when no comparison is shown, the file-comparison
            // topic is used.
            if (this.labelCompareHashSource.Visible && this.labelCompareHashSource.Text == COMPARE_HASH_SOURCE_CLIPBOARD)
            {
                helpTopic = HELP_TOPIC_COMPARE_CLIPBOARD;
            }
            else
            {
                helpTopic = HELP_TOPIC_COMPARE_FILE;
            }

            //ヘルプ表示
            Help.ShowHelp(this.helpParentControl, this.helpPath, HelpNavigator.Topic, helpTopic);
        }

        ///<summary>ヘルプを表示する。</summary>
        private void buttonMainOK_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this.helpParentControl, this.helpPath, HelpNavigator.Topic, HELP_TOPIC_MAIN);
        }
    }
}

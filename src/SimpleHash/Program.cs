/*
 * This starts the app. When a file name is passed, it first tries to hand it over IPC to an
 * already open window, and quits if that window sets Status to 1. Otherwise it opens FormMain with
 * the file name, or null, and saves the settings once the window closes. putDebugLog appends
 * timestamped lines to a log file beside the executable and ignores any failure.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using SimpleHash.Properties;

namespace SimpleHash
{
    ///<summary>アプリケーションの開始だよ</summary>
    internal static class Program
    {
        ///<summary>デバッグログのファイル名</summary>
        private const string DEBUG_LOG_FILE_NAME = "SimpleHash.log";

        ///<summary>アプリケーションのメイン エントリ ポイントです。</summary>
        ///<param name="args">対象ファイル名 (送るメニューやコマンドラインから)</param>
        [STAThread]
        private static void Main(string[] args)
        {
            string fileName = null;
            if (args.Length > 0)
            {
                // Only the first argument is used, and any further ones are ignored.
                fileName = args[0];

                //既に開いている画面があれば計算を依頼して終了する
                IpcClientChannel clientChannel = new IpcClientChannel();
                //FormMainと同じく、セキュリティはチャネルが対応する時だけ要求する
                ChannelServices.RegisterChannel(clientChannel, (object) clientChannel is ISecurableChannel);
                // GetObject only builds a proxy, so with no server listening the failure surfaces
                // at the first remote call and is swallowed by the catch below.
                try
                {
                    IpcSharedInfo sharedInfo = (IpcSharedInfo) Activator.GetObject(
                        typeof(IpcSharedInfo), "ipc://SimpleHashServer/SimpleHashClient");
                    // Resetting to 0 first means only a handler run during this request can mark
                    // it as accepted.
                    sharedInfo.Status = 0;
                    // The full path is sent so the receiving process does not resolve a relative
                    // name against its own current directory.
                    sharedInfo.RequestCalculate(Path.GetFullPath(fileName));
                    if (sharedInfo.Status == 1)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    //開いている画面がない
                }
                //Monoではクライアントとサーバのチャネルが同じ名前になるため、画面を開く前に外す
                ChannelServices.UnregisterChannel(clientChannel);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(fileName));

            //画面で変更された設定を保存する
            Settings.Default.Save();
        }

        ///<summary>デバッグログを実行ファイルと同じ場所に出力する</summary>
        ///<param name="message">出力するメッセージ</param>
        public static void putDebugLog(string message)
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEBUG_LOG_FILE_NAME);
                File.AppendAllText(path,
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch (Exception)
            {
                // Any logging failure, such as an unwritable folder, is dropped so logging never
                // disturbs the caller.
                ;
            }
        }
    }
}

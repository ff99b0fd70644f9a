// Windows Script Host の COM ライブラリ (IWshRuntimeLibrary) の代用品 (stand-in)。
// Windows のシェルはここでは使えないため、SimpleHash が「送る」メニューへの登録で呼ぶメンバーだけを持つ。
// Save() は .lnk の代わりに、設定された値を書いたテキストファイルを指定パスへ作る。
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    ///<summary>ショートカット</summary>
    public interface IWshShortcut
    {
        ///<summary>リンク先</summary>
        string TargetPath { get; set; }
        ///<summary>ウィンドウの表示状態</summary>
        int WindowStyle { get; set; }
        ///<summary>説明</summary>
        string Description { get; set; }
        ///<summary>アイコンの場所</summary>
        string IconLocation { get; set; }
        ///<summary>ショートカットを保存する</summary>
        void Save();
    }

    ///<summary>シェル</summary>
    public class WshShell
    {
        ///<summary>ショートカットを作る (保存は Save() で行う)</summary>
        ///<param name="PathLink">ショートカットファイルのパス</param>
        ///<returns>IWshShortcut</returns>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    ///<summary>ショートカットファイルの代用品</summary>
    internal class WshShortcut : IWshShortcut
    {
        ///<summary>ショートカットファイルのパス</summary>
        private readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            // Each property is written as a Name=value line in a fixed order, and any existing
            // file at the path is overwritten.
            File.WriteAllText(this.fullName,
                "TargetPath=" + this.TargetPath + Environment.NewLine +
                "WindowStyle=" + this.WindowStyle + Environment.NewLine +
                "Description=" + this.Description + Environment.NewLine +
                "IconLocation=" + this.IconLocation + Environment.NewLine);
        }
    }
}

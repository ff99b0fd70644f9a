/*
 * Carries a target file name as event data for a calculation request; only the constructor sets
 * it.
 */
using System;

namespace SimpleHash
{
    ///<summary>計算依頼の通知内容</summary>
    public class CalculateEventArgs : EventArgs
    {
        ///<summary>対象ファイル名</summary>
        public string TargetFileName { get; private set; }

        ///<summary>計算依頼の通知内容を作るよ</summary>
        ///<param name="targetFileName">対象ファイル名</param>
        public CalculateEventArgs(string targetFileName)
        {
            // No check here, so null or empty names pass through unchanged.
            this.TargetFileName = targetFileName;
        }
    }
}

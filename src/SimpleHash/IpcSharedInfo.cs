/*
 * This is a remoting object shared over IPC that lets a second process pass a file name to a
 * window that is already open. The caller sets Status to 0 and calls RequestCalculate, which
 * raises Calculate in the serving process. The caller then reads Status back, and Program treats 1
 * as meaning the request was accepted.
 */
using System;

namespace SimpleHash
{
    ///<summary>既に開いている画面へ計算を依頼するためのリモートオブジェクト</summary>
    public class IpcSharedInfo : MarshalByRefObject
    {
        ///<summary>計算依頼の通知</summary>
        public event EventHandler<CalculateEventArgs> Calculate;

        ///<summary>依頼の受付状態 (0: 未受付, 1: 受付済み)</summary>
        public int Status { get; set; }

        ///<summary>開いている画面へ計算を依頼する</summary>
        ///<param name="fileName">対象ファイル名</param>
        public void RequestCalculate(string fileName)
        {
            // With no handler attached, the call does nothing, so Status keeps the value the
            // caller set.
            if (this.Calculate != null)
            {
                this.Calculate(this, new CalculateEventArgs(fileName));
            }
        }

        ///<summary>リースを無期限にする (画面が開いている間は応答し続ける)</summary>
        ///<returns>常にnull</returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

/*
 * Runs soft-reset callbacks held by a singleton. ExecSoftReset calls the absolute callback on
 * every reset, then calls the other callback once and clears it, so that callback must be
 * registered again before the next reset.
 */
using Assets.Scripts.Application.DesignPattern;
using UnityEngine.Events;

namespace Assets.Scripts.Application
{
    /// <summary>
    /// ソフトリセット管理
    /// </summary>
    public class SoftResetManager : Singleton<SoftResetManager>
    {
        public UnityAction OnExecSoftResetCallBack;
        public UnityAction OnExecSoftResetCallBackAbsolute;

        public void ExecSoftReset()
        {
            if (OnExecSoftResetCallBackAbsolute != null) OnExecSoftResetCallBackAbsolute();

            if (OnExecSoftResetCallBack != null)
            {
                OnExecSoftResetCallBack();
                OnExecSoftResetCallBack = null;
            }
        }
    }
} // namespace Assets.Scripts.Application

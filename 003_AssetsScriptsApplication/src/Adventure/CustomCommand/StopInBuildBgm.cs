/*
 * Stops the built-in background music through the shared Sound singleton when the command runs,
 * passing false to StopInBuildBgm. The scenario continues without waiting.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 組み込みBGMの再生を停止する
    /// </summary>
    public class StopInBuildBgm : AdvCommand
    {
        public StopInBuildBgm(StringGridRow row)
            : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            Singleton<Sound>.Instance.StopInBuildBgm(false);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}

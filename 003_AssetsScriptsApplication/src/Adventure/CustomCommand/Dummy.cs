/*
 * A command built without a row that does nothing and never waits, so the scenario goes on at
 * once.
 */
#region

using Assets.Scripts.Application.Cri;
using Utage;

#endregion

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    // 何もしないコマンド
    public class Dummy : AdvCommand
    {
        public Dummy() : base(null)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}

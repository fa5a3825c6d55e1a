/*
 * Accepts the rank-up command row but does nothing when run and never makes the scenario wait.
 */
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// ランクアップ演出
    /// </summary>
    public class NameRankUp : AdvCommand
    {
        public NameRankUp(StringGridRow row)
            : base(row)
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

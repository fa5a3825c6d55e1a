/*
 * Cancels every tween player on the effect target named by Arg1 and on that target's children. The
 * command does not hold the scenario.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class TweenClear : AdvCommandEffectBase
    {
        public TweenClear(StringGridRow row) : base(row)
        {
        }

        protected override void OnParse()
        {
            // Arg1 names the object whose tweens are cancelled.
            ParseEffectTarget(AdvColumnName.Arg1);
        }

        protected override void OnStartEffect(UnityEngine.GameObject target, AdvEngine engine, AdvScenarioThread thread)
        {
            // Only active children are searched, because the call does not pass true.
            var tweenPlayers = target.GetComponentsInChildren<AdvITweenPlayer>();
            foreach (var tweenPlayer in tweenPlayers)
            {
                // The truth test skips components that Unity reports as destroyed.
                if (tweenPlayer) tweenPlayer.Cancel();
            }
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}

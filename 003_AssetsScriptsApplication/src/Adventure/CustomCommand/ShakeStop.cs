/*
 * Stops a running shake on the effect target by cancelling its tween player and moving the target
 * back to the world origin. It then marks the effect complete.
 */
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 振動を止める
    /// </summary>
    public class ShakeStop : AdvCommandEffectBase
    {
        public ShakeStop(StringGridRow row)
            : base(row)
        {
        }

        protected override void OnStartEffect(GameObject target, AdvEngine engine, AdvScenarioThread thread)
        {
            var itween = target.GetComponent<AdvITweenPlayer>();
            itween.Cancel();
            // ズレを修正
            target.transform.position = Vector3.zero;
            // Completing the effect here finishes the command for the scenario thread.
            OnComplete(thread);
        }
    }
}

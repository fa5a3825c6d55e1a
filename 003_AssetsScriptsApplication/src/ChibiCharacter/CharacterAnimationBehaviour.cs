/*
 * Animator state behaviour that, on entering a state, points the GameObject's SkeletonAnimationEx
 * at a Spine animation named by a fixed prefix plus animationName, with looping taken from isLoop.
 */
using UnityEngine;
using Spine.Unity;

namespace Assets.Scripts.Application.ChibiCharacter
{
    public class CharacterAnimationBehaviour : StateMachineBehaviour {
        public string animationName;

        private SkeletonAnimationEx extention;

        public bool isLoop = true;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Looked up once, then reused on later entries.
            if (extention == null)
            {
                extention = animator.gameObject.GetComponent<SkeletonAnimationEx>();
            }

            extention.loop = isLoop;
            extention.AnimationName = "sd_ch_01@" + animationName;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}

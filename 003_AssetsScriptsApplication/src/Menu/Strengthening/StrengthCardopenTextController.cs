/*
 * Shows or hides a card-open text object and plays its animations through a UnityAnimatorSupport
 * wrapper. It follows the same lifecycle as the bonus group controller but has no text setup.
 * Initialization hides the object first, then creates the wrapper that Update advances each frame.
 */
using UnityEngine;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Strengthening
{
    class StrengthCardopenTextController : ControllerBase
    {
        [SerializeField]
        private GameObject objectBase = null;
        [SerializeField]
        private Animator animatorBase = null;  

        private UnityAnimatorSupport animationBaseSupport = null;

        protected override void OnInitailize()
        {
            // The wrapper is still null here, so this hide does not call Stop.
            this.Enable(false);
            this.animationBaseSupport = new UnityAnimatorSupport(this.animatorBase);
            return;
        }

        public void Update()
        {
            if (this.animationBaseSupport != null)
            {
                this.animationBaseSupport.Update();
            }
            return;
        }

        public void Enable(bool isEnable)
        {
            this.objectBase.SetActive(isEnable);
            // Once the wrapper exists, hiding also stops the animation.
            if ((isEnable == false) && (this.animationBaseSupport != null))
            {
                this.animationBaseSupport.Stop();
            }
            return;
        }

        public void PlayAnimation(string animationName, float startTime = 0f)
        {
            // Calling this or any getter before OnInitailize would reach a null wrapper.
            this.animationBaseSupport.Play(animationName, 0f, 0f);
            return;
        }

        public float GetPlayTime()
        {
            return this.animationBaseSupport.GetCurrentPlayTime();
        }

        public int GetPlayStep()
        {
            return this.animationBaseSupport.GetStep();
        }

        public string GetCurrrentAnimationName()
        {
            return animationBaseSupport.GetCurrentAnimationName();
        }

        public bool IsEnd()
        {
            return animationBaseSupport.IsPlayEnd();
        }
    }
}

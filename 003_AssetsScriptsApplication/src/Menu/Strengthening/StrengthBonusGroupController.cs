/*
 * Controls one bonus entry in the strengthening menu. It shows or hides a root object, plays
 * animations through a UnityAnimatorSupport wrapper, and fills the index and description texts.
 * Initialization hides the root first and then builds the wrapper, which Update advances each
 * frame.
 */
using UnityEngine;
using Assets.Scripts.Application.Util;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
    class StrengthBonusGroupController : ControllerBase
    {
        [SerializeField]
        private GameObject objectBase = null;
        [SerializeField]
        private Animator animatorBase = null;  
        [SerializeField]
        private Text textIndexNumber = null;
        [SerializeField]
        private Text textDescription = null;

        private UnityAnimatorSupport animationBaseSupport = null;

        protected override void OnInitailize()
        {
            // This runs before the wrapper exists, so the first hide skips Stop.
            this.Enable(false);
            this.animationBaseSupport = new UnityAnimatorSupport(this.animatorBase);
            return;
        }

        public void Update()
        {
            // Before initialization the wrapper is null, so Update does nothing.
            if (this.animationBaseSupport != null)
            {
                this.animationBaseSupport.Update();
            }
            return;
        }

        public void Enable(bool isEnable)
        {
            // Hiding also stops any running animation once the wrapper exists, while showing does
            // not start one.
            this.objectBase.SetActive(isEnable);
            if ((isEnable == false) && (this.animationBaseSupport != null))
            {
                this.animationBaseSupport.Stop();
            }
            return;
        }

        public void PlayAnimation(string animationName, float startTime = 0f)
        {
            // Needs OnInitailize to have run, as do the other animation getters, because the
            // wrapper is null until then.
            this.animationBaseSupport.Play(animationName, 0f, 0f);
            return;
        }

        public bool IsEnd()
        {
            return this.animationBaseSupport.IsPlayEnd();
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

        /// <summary>
        /// ボーナス内容をセットアップします。
        /// </summary>
        /// <param name="index">ボーナス項目の番号</param>
        /// <param name="description">ボーナスの内容説明</param>
        public void SetTextDescription(int index,string description)
        {
            // The index is written as plain decimal text.
            this.textIndexNumber.text = index.ToString();
            this.textDescription.text = description;
        }
    }
}

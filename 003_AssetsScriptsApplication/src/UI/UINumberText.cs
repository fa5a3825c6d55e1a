/*
 * Shows an int in a Text and can count it up or down to a new value with a DOTween tween. The
 * Number setter is the single place that writes the text, capping what is shown at maxValue.
 * SetNumberAnimation keeps one tween at a time in tweener and drives it through that setter. The
 * two callback setters attach to that tween, so call them after starting it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    public class UINumberText : MonoBehaviour
    {
        /// <summary>
        /// Default tween duration, in seconds.
        /// </summary>
        private const float animTime = 1f;

        /// <summary>
        /// The running count tween, or null; its OnKill callback clears it.
        /// </summary>
        private DG.Tweening.Tweener tweener;

        [SerializeField]
        private Text text;

        [SerializeField]
        private UIOutline outlineText;

        /// <summary>
        /// Numbers above this show the cap instead of the real value, but the stored number itself
        /// is kept unclamped.
        /// </summary>
        [SerializeField]
        private int maxValue = int.MaxValue;

        [SerializeField]
        private string defaultFormat = string.Empty;

        /// <summary>
        /// Format for the capped value: with a cap of 99 the text reads "99+". An empty format
        /// falls back to the bare number.
        /// </summary>
        [SerializeField]
        private string maxFormat = "{0}+";

        private int number;

        public int Number
        {
            get
            {
                return this.number;
            }

            set
            {
                this.number = value;

                if (this.number > this.maxValue)
                {
                    if (string.IsNullOrEmpty(this.maxFormat))
                    {
                        this.text.text = this.maxValue.ToString();
                    }
                    else
                    {
                        this.text.text = string.Format(this.maxFormat, this.maxValue);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.defaultFormat))
                    {
                        this.text.text = this.number.ToString();
                    }
                    else
                    {
                        this.text.text = string.Format(this.defaultFormat, this.number);
                    }
                }
            }
        }

        public void SetNumberAnimation(int num, float time = animTime)
        {
            if (this.tweener != null)
            {
                // Killing without completing still fires the old tween's OnKill, which snaps
                // Number to the old target, so the new tween starts from there.
                this.tweener.Kill(false);
            }

            if (num != this.Number)
            {
                // The tween writes interpolated ints through the Number setter each frame. OnKill
                // runs on auto-kill after completion or on an early kill, and in both cases the
                // text lands exactly on num.
                this.tweener = DOTween.To(() => { return this.Number; }, v => { this.Number = v; }, num, time).SetAutoKill(true).OnKill(() =>
                {
                    this.tweener = null;
                    this.Number = num;
                });
            }
        }

        /// <summary>
        /// Attaches to the current tween only; with no tween running, the action is dropped.
        /// </summary>
        public void SetAnimationUpdateCallback(TweenCallback action)
        {
            if (this.tweener == null)
            {
                return;
            }

            this.tweener.OnUpdate(action);
        }

        public void SetAnimationCompleteCallback(TweenCallback action)
        {
            if (this.tweener == null)
            {
                return;
            }

            this.tweener.OnComplete(action);
        }

        public void SetText(string input)
        {
            if (this.tweener != null)
            {
                // The kill fires OnKill, which writes the old target number, so the input must be
                // written after it to win.
                this.tweener.Kill(false);
                this.tweener = null;
            }

            this.text.text = input;
        }

        /// <summary>
        /// Affects only later Number assignments; the current text is not redrawn.
        /// </summary>
        public void SetMaxValue(int num)
        {
            this.maxValue = num;
        }

        public void SetColor(Color color)
        {
            this.text.color = color;
        }

        public void SetUiOutlineColor(Color color)
        {
            if (this.outlineText == null)
            {
                return;
            }

            this.outlineText.effectColor = color;
        }
    }
}

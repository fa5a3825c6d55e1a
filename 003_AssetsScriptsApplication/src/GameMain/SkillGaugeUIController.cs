/*
 * Tracks and shows the charge of one card's active skill. Initialize looks up the card's skill and
 * sizes the slider to its invoke count. AddValue adds charge and tweens the slider. WillCharged
 * predicts whether the additions gathered since ResetTempCount would fill the gauge, Charged
 * reports a full gauge unless SkipFlag is set, and PopSkill spends one invoke count of charge.
 * When no skill is found, AddValue does nothing and both WillCharged and Charged return false.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.GameMain
{
    public class SkillGaugeUIController : MonoBehaviour
    {
        [SerializeField]
        Slider slider;
        [SerializeField]
        Image gauge;
        [SerializeField]
        GameObject emptyObject;

        Quanonia.CardProperty property;
        Quanonia.ActiveSkill skill;

        /// <summary>
        /// currentCount is the charge actually added and may exceed invoke_count. tempCount is
        /// charge predicted through WillCharged but not yet added.
        /// </summary>
        int currentCount = 0, tempCount = 0;

        public Dorvatro.Card card { get; private set; }
        public void Initialize(Dorvatro.Card card)
        {
            // A null card leaves any earlier card, skill and counts in place.
            if (card == null) { return; }

            this.card = card;
            property = MasterUtil.GetCardPropertyFromCard(card);
            skill = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.ActiveSkill>()
                .FirstOrDefault(arg => arg.id == property.active_skill_id);

            // The fill image stays hidden until the first AddValue tween starts.
            gauge.enabled = false;
            gauge.gameObject.SetActive(skill != null);
            emptyObject.gameObject.SetActive(skill == null);

            if (skill != null)
            {
                slider.maxValue = skill.invoke_count;
            }
        }

        public int CurrentCount { get { return currentCount; } }

        public void AddValue(int addedCount, System.Action onComplete = null)
        {
            if (skill == null)
            {
                return;
            }

            currentCount += addedCount;
            // 最大値に到達していなければ、ミニゲーム進行のため
            if (currentCount < skill.invoke_count)
            {
                slider.DOValue((float)currentCount, 0.3f)
                    .OnStart(() =>
                    {
                        gauge.enabled = true;
                    })
                    .OnComplete(() =>
                    {
                        // Hides the fill again if the count ends at zero, such as after adding 0
                        // to an empty gauge.
                        if (currentCount == 0)
                        {
                            gauge.enabled = false;
                        }

                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    }
                    );
            }
            // 最大値に到達していたら、演出用
            else
            {
                gauge.enabled = true;
                // The slider stops at invoke_count, but currentCount keeps the overflow, e.g. 8 +
                // 5 with an invoke count of 10 leaves 13.
                slider.DOValue((float)skill.invoke_count, 0.3f)
                    .OnComplete(() =>
                    {
                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    }
                    );
            }
        }

        public bool WillGenerateSkill { get; private set; }
        public void ResetTempCount()
        {
            WillGenerateSkill = false;
            tempCount = 0;
        }

        public bool WillCharged(int addCount)
        {
            if (skill == null)
            {
                return false;
            }

            // Additions accumulate across calls until ResetTempCount. E.g. with invoke count 10
            // and current 6, WillCharged(2) returns false, then WillCharged(3) returns true
            // because 6 + 5 >= 10.
            tempCount += addCount;
            WillGenerateSkill = skill.invoke_count <= currentCount + tempCount;
            return WillGenerateSkill;
        }

        public bool Charged()
        {
            if (skill == null)
            {
                return false;
            }

            // SkipFlag makes a full gauge report as not charged without changing its count.
            if (SkipFlag)
            {
                return false;
            }

            return (currentCount >= skill.invoke_count);
        }

        public void PopSkill()
        {
            WillGenerateSkill = false;
            // Subtracts one invoke count so the overflow carries over, e.g. 13 becomes 3.
            // tempCount is not reset here.
            currentCount -= (int)skill.invoke_count;
            slider.DOValue((float)currentCount, 0.30f)
                .OnComplete(() =>
                {
                    if (currentCount == 0)
                    {
                        gauge.enabled = false;
                    }
                }
                );
        }

        public bool SkipFlag { get; set; }
    }
}

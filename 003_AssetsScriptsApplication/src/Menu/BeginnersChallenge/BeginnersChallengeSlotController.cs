/*
 * One challenge slot on a board page. It shows a title and a reward icon, and toggles the achieved
 * mark, the achievement effect and a disabled cover. It also reports when the effect's mesh
 * animations have all stopped, so the caller can go on.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Consts;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.BeginnersChallenge
{
    public class BeginnersChallengeSlotController : MonoBehaviour
    {
        [SerializeField]
        private GameObject rewardObject;
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private GameObject achievementObject;
        [SerializeField]
        private GameObject achievementEffectObject;
        [SerializeField]
        private RewardIconController rewardIconController;
        [SerializeField]
        private GameObject disableObject;

        private Effect.MeshAnime[] _effects;
        private Effect.MeshAnime[] effects
        {
            // Cached on first use. Inactive children are included, so the animations are found
            // even while the effect object is off.
            get { return _effects ?? (_effects = achievementEffectObject.GetComponentsInChildren<Effect.MeshAnime>(true)); }
        }

        private void Awake()
        {
            RewardIconController.InitializeOnAwake(this);
        }

        public void SetReward(long id)
        {
            // An unknown reward id leaves the current icon unchanged.
            var mst = MasterUtil.GetRewardFromId(id);
            if (mst == null)
            {
                return;
            }

            rewardIconController.UpdateReward(mst, false);
        }

        public void SetActiveAchievement(bool active)
        {
            achievementObject.SetActive(active);
        }

        public void SetActiveAchievementEffect(bool active)
        {
            achievementEffectObject.SetActive(active);
        }

        public void SetTitle(string title)
        {
            titleText.text = title;
        }

        public void SetDisabled(bool disable)
        {
            // The reward and the disabled cover always show opposite states.
            rewardObject.SetActive(!disable);
            disableObject.SetActive(disable);
        }

        public IObservable<bool> ObserveEffectCompleted()
        {
            if (effects.Length == 0)
            {
                // With no animations, completion is reported at once.
                return Observable.Return(true);
            }
            // Checks each frame whether every animation is inactive and emits once, on the first
            // true.
            return this.ObserveEveryValueChanged(_ => effects.All(b => !b.IsActive()))
                .Where(f =>
                {
                    var result = true;
                    return f == result;
                })
                .First();
        }
    }
}

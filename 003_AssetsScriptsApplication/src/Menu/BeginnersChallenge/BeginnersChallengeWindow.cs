/*
 * Modal popup for challenge rewards with two variants under one root: a success window for one
 * challenge and a completion window for a whole page. Each Show call first hides both variants and
 * releases the previous back key redirect, then routes the back key to its own close button. The
 * caller waits on ObserveCloseClicked and then calls Hide.
 */
using System;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.BeginnersChallenge
{
    public class BeginnersChallengeWindow : MonoBehaviour
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private GameObject successWindow;
        [SerializeField]
        private UIButton successCloseButton;
        [SerializeField]
        private Text successTitleText;
        [SerializeField]
        private GameObject successContent;
        [SerializeField]
        private RewardIconController successRewardIconController;

        [SerializeField]
        private GameObject completeWindow;
        [SerializeField]
        private Text compelteTitleText;
        [SerializeField]
        private UIButton completeCloseButton;
        [SerializeField]
        private GameObject completeContent;
        [SerializeField]
        private RewardIconController completeRewardIconController;

        /// <summary>
        /// Back key redirect held while a window is open; released in Hide.
        /// </summary>
        private IDisposable backKeyEventDisposable;

        private void Awake()
        {
            RewardIconController.InitializeOnAwake(this);
        }

        public void ShowSuccessWindow(string title, long rewardId)
        {
            // Hiding first keeps at most one variant visible and one redirect held.
            Hide();

            var mst = MasterUtil.GetRewardFromId(rewardId);
            if (mst == null)
            {
                // An unknown reward id leaves the window hidden.
                return;
            }

            backKeyEventDisposable = BackKeyEvent
                .AsInterface()
                .RedirectTo(successCloseButton);
            successTitleText.text = title;
            successRewardIconController.UpdateReward(mst, false);
            root.SetActive(true);
            successWindow.SetActive(true);
        }

        public void ShowCompleteWindow(string title, long rewardId)
        {
            Hide();

            var mst = MasterUtil.GetRewardFromId(rewardId);
            if (mst == null)
            {
                return;
            }

            backKeyEventDisposable = BackKeyEvent
                .AsInterface()
                .RedirectTo(completeCloseButton);
            compelteTitleText.text = title;
            completeRewardIconController.UpdateReward(mst, false);
            root.SetActive(true);
            completeWindow.SetActive(true);
        }

        public void Hide()
        {
            if (backKeyEventDisposable != null)
            {
                // Disposing ends the back key redirect to this window's close button.
                backKeyEventDisposable.Dispose();
            }
            root.SetActive(false);
            successWindow.SetActive(false);
            completeWindow.SetActive(false);
        }

        public IObservable<Unit> ObserveCloseClicked()
        {
            // Either close button emits here, and callers take First to react to a single click.
            return Observable.Merge(successCloseButton.OnClickAsObservable(),
                                    completeCloseButton.OnClickAsObservable());
        }
    }
}

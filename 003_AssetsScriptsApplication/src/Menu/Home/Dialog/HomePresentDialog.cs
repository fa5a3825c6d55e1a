/*
 * Shows the home-screen present box. When opened it fetches the present list from
 * PresentBoxService and, once the response arrives, hands display over to
 * HomePresentListController. When the closing animation ends it clears that controller and asks
 * HomeSceneManager to check for a new story.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using I2.Loc;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomePresentDialog : HomeDialogBase
    {
        [SerializeField]
        private HomePresentListController presentListController;

        private void Awake()
        {
            RewardIconController.InitializeOnAwake(this);
        }

        public override void Show()
        {
            base.Show();
            // The empty OnNext ignores values, so only completion matters. AddTo ties the
            // subscription to this component's lifetime.
            PresentBoxService.RequestGetList().ToObservable().Subscribe(_ => { },
                () =>
                {
                    if (PresentBoxService.PresentList == null)
                    {
                        Debug.LogError("api response error.");
                        return;
                    }
                    presentListController.Show();
                }).AddTo(this);
        }

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
            // A null list here means the fetch started in Show has not completed yet, so a
            // connecting mask is shown.
            if (PresentBoxService.PresentList == null) {
                Common.ObjectScreenMask.LoadingObjectOn(Common.ScreenMask.Connecting);
            }
        }

        public void UpdateList()
        {
            if (this.gameObject.activeSelf)
            {
                presentListController.UpdateListFromStoredData();
            }
        }

        void OnDestory()
        {
            presentListController.Clear();
        }

        public override void EndAnimationCallBack()
        {
            presentListController.Clear();
            base.EndAnimationCallBack();
            HomeSceneManager.Instance.CheckInterruptOpenNewStory();
        }
    }
}

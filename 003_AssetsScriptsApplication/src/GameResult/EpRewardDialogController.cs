/*
 * Shows an EP reward dialog that formats the earned points, creates or reuses a reward icon under
 * a root transform, and makes the back key act like the OK button. Closing goes through the shared
 * result dialog, whose callback disposes the back-key subscription; DisposeIcon releases the icon
 * separately.
 */
using System;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Icon;
using Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameResult {
    public class EpRewardDialogController : MonoBehaviour {
        [SerializeField] private Text point;
        [SerializeField] private Transform iconRoot;
        [SerializeField] private EventResultDialogController dialogController;
    
        private RewardIconController icon;
        private IDisposable backKeyEvent;

        private void Awake() {
            RewardIconController.InitializeOnAwake(this);
        }

        public void InitializeContent(EpReward epReward, Quanonia.Reward reward) {
            // The "#,0" format adds group separators and drops decimals, so 12345 becomes
            // "12,345pt".
            point.text = $"{epReward.ep.ToString("#,0")}pt";
            if (icon == null) {
                icon = RewardIconController.Create(reward, iconRoot, false);
            } else {
                icon.UpdateReward(reward, false);
            }
            backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(OnClickOKButton);
        }

        public void OnClickOKButton() {
            dialogController.CloseReward(() => {
                // This runs inside the close callback, so the back-key listener is dropped only
                // after the reward closes.
                backKeyEvent.Dispose();
            });
        }

        public void DisposeIcon() {
            if (icon != null) {
                icon.Dispose();
            }
        }
    }
}

/*
 * A header bar showing stamina, leaf, diamond and friend-point counts, the player's level with an
 * experience gauge and a level-tree picture, and VIP icons. Awake hides the object. Each enable
 * runs Initialize and turns the companion camera on, and each disable turns the camera off.
 * OnInitailize wires the payment and AP recovery buttons, fills all values and subscribes to
 * UserService stored-data updates. "user" updates refresh with count-up and gauge animations;
 * "currency" and "vip" updates refresh without them.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using DG.Tweening;
using Dorvatro;
using Quanonia;
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// ヘッダーコントローラー
    /// この先後でシーンを変更できるプレハブ（基本的にAシーン）
    /// </summary>
    public class HeaderController : ControllerBase
    {
        [SerializeField]
        private StaminaTimer staminaTimer;
        [SerializeField]
        private UINumberText numberTextLeaf;
        [SerializeField]
        private UINumberText numberTextDiamond;
        [SerializeField]
        private UINumberText numberTextFrendPoint;

        [SerializeField]
        private UINumberText numbertextLevel;
        [SerializeField]
        private Image imageLevelTree;
        [SerializeField]
        private List<Sprite> spriteLevelTree = new List<Sprite>();
        [SerializeField]
        private Slider sliderLevelGauge;

        [SerializeField]
        private UIButton buttonPayment;
        [SerializeField]
        private UIButton buttonApRecover;

        [SerializeField]
        private GameObject objCamera;

        [SerializeField]
        private GameObject vipGoldOffObj;
        [SerializeField]
        private GameObject vipSilverOffObj;

        private void Awake()
        {
            this.OnEnableAsObservable().Subscribe(_ =>
            {
                this.Initialize();
                objCamera.SetActive(true);
            }).AddTo(this);

            this.OnDisableAsObservable().Subscribe(_ =>
            {
                objCamera.SetActive(false);
            }).AddTo(this);

            this.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            // Once initialized, each showing refreshes values that may have changed while the
            // header was hidden, without animation.
            if (IsInitialize)
            {
                SetupLevelGroup();
                SetupItemGroup();
                SetupVipIcon();
                staminaTimer.UpdateStamina(false);
            }
        }

        protected override void OnInitailize()
        {
            buttonPayment.onClick.AddListener(OnClickPaymentButton);
            buttonApRecover.onClick.AddListener(OnClickApButton);

            SetupLevelGroup();
            SetupItemGroup();
            SetupVipIcon();
            staminaTimer.Setup();

            // Subscriptions are tied to this object with AddTo, so they end when it is destroyed.
            UserService.OnUpdateStoredDataAsObserval("user").Subscribe(_ =>
            {
                staminaTimer.UpdateStamina(true);
                SetupLevelGroup(true);
                SetupItemGroup(true);
            }).AddTo(this);

            UserService.OnUpdateStoredDataAsObserval("currency").Subscribe(_ =>
            {
                SetupItemGroup();
            }).AddTo(this);
            UserService.OnUpdateStoredDataAsObserval("vip").Subscribe(_ =>
            {
                SetupVipIcon();
                staminaTimer.UpdateStamina(true);
            }).AddTo(this);
        }

        // レベル関係のアニメーション
        private void SetupLevelGroup(bool bAnime = false)
        {
            User user = UserService.User;
            if (bAnime)
            {
                // No level-up: the displayed level is set directly and the gauge tweens to the new
                // experience rate.
                if (numbertextLevel.Number >= (int)user.level)
                {
                    numbertextLevel.Number = (int)user.level;
                    StartExpAnime();
                    UpdateLevelTree();
                }
                else
                {
                    // Level-up, e.g. shown 5 while the user is 6: the gauge fills to 1 in 0.2 s,
                    // then the level counts up over 1 s with the tree picture updated on each
                    // step. Finally the gauge drops to 0 and tweens to the rate within the new
                    // level.
                    DOTween.To(() => sliderLevelGauge.value, v => sliderLevelGauge.value = v,
                               1f, timeExpGaugeAnime)
                    .OnComplete(() =>
                    {
                        numbertextLevel.SetNumberAnimation((int)user.level, 1f);
                        numbertextLevel.SetAnimationUpdateCallback(() => UpdateLevelTree());
                        numbertextLevel.SetAnimationCompleteCallback(() =>
                        {
                            sliderLevelGauge.value = 0;
                            StartExpAnime();
                        });
                    });

                }
            }
            else
            {
                // The unanimated path sets level, gauge and tree at once.
                numbertextLevel.Number = (int)user.level;
                sliderLevelGauge.value = GetNextLevelExpRate();
                UpdateLevelTree();
            }
        }

        public void SetEnable(bool isEnable)
        {
            gameObject.SetActive(isEnable);
        }

        private Vector3 startPosInAnime;
        private const float timeExpGaugeAnime = 0.2f;

        private void StartExpAnime()
        {
            float max = GetNextLevelExpRate();
            // A negative rate leaves the gauge where it is.
            if (max >= 0)
            {
                DOTween.To(() => sliderLevelGauge.value, v => sliderLevelGauge.value = v,
                max, timeExpGaugeAnime);
            }
        }

        private float GetNextLevelExpRate()
        {
            User user = UserService.User;
            return MasterUtil.GetPlayerNextLevelRate(user.level, user.exp);
        }

        private void UpdateLevelTree()
        {
            User user = UserService.User;
            // Scans from the last sprite down, reading each index's required level from a constant
            // keyed by homeLevelTreeFormat with that index; the first met requirement wins. With
            // requirements 1, 10, 30 and level 12, index 1 is used. If none is met, the sprite is
            // left unchanged. int.Parse throws if a constant is not an integer.
            for (var i = spriteLevelTree.Count - 1; i >= 0; i--)
            {
                var needLevel = int.Parse(MasterUtil.GetConstantValue(string.Format(
                    ConstantKeyString.homeLevelTreeFormat, i)));
                if (user.level >= needLevel)
                {
                    imageLevelTree.sprite = spriteLevelTree[i];
                    break;
                }
            }
        }

        /// <summary>
        /// 所持アイテムをセットアップする
        /// </summary>
        private void SetupItemGroup(bool bAnime = false)
        {
            User user = UserService.User;
            Currency currency = UserService.StoredData.currency;
            if (bAnime)
            {
                numberTextLeaf.SetNumberAnimation((int)user.leaf, 1f);
                numberTextFrendPoint.SetNumberAnimation((int)user.friend_point, 1f);
                // The diamond figure comes from currency.total_coin in stored data, not from the
                // user record; all three values are cast to int.
                numberTextDiamond.SetNumberAnimation((int)currency.total_coin, 1f);
            }
            else
            {
                numberTextLeaf.Number = (int)user.leaf;
                numberTextFrendPoint.Number = (int)user.friend_point;
                numberTextDiamond.Number = (int)currency.total_coin;
            }
        }

        private void SetupVipIcon()
        {
            // The "off" objects are shown while the user lacks that VIP rank and hidden once the
            // rank is held.
            vipSilverOffObj.SetActive(!UserService.IsVipByRank(MasterUtil.VipRank.Silver));
            vipGoldOffObj.SetActive(!UserService.IsVipByRank(MasterUtil.VipRank.Gold));
        }

        private void OnClickPaymentButton()
        {
            // The returned observable is subscribed with no handlers and tied to this object's
            // lifetime by AddTo.
            IAPManager.Instance.ShowPayment(null, null).Subscribe().AddTo(this);
        }
        private void OnClickApButton()
        {
            DialogManager.CreateApRecoveryDialog();
        }
    }
}

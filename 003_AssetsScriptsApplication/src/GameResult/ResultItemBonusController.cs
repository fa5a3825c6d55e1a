/*
 * Displays the bonus part of one reward item on the result screen. Initialize works out the bonus
 * amount as the goods quantity minus the base reward quantity and picks the bonus badges from the
 * goods' bonus labels. It also sets the object to scale zero and keeps the icon. StartPopAnimation
 * scales it up, holds one second, then runs StartShrinkAnimation, which scales it back to zero and
 * has the icon update its bonus count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.Application.DesignPattern;
using System.Linq;
using Quanonia;
using Proto;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Dialog;
using Brarevel.SE;
using Assets.Scripts.Application.Menu.Icon;

namespace Assets.Scripts.Application.GameResult
{
    /// <summary>
    /// リザルトアイテムグループのボーナスを表示するコントローラー.
    /// </summary>
    public class ResultItemBonusController : MonoBehaviour
    {
        /// <summary>
        /// ボーナス報酬(銀会員)
        /// </summary>
        [SerializeField] GameObject bonusSilver;
        /// <summary>
        /// ボーナス報酬(イベント)
        /// </summary>
        [SerializeField] GameObject bonusEvent;
        /// <summary>
        /// ボーナス報酬(キャンペーン)
        /// </summary>
        [SerializeField] GameObject bonusCampagin;
        /// <summary>
        /// ボーナス数.
        /// </summary>
        [SerializeField] Text bonusCount;
        /// <summary>
        /// ポップの時の拡大縮小の動きカーブ.
        /// </summary>
        [SerializeField] AnimationCurve popCurve;
        /// <summary>
        /// シュリンクの時の拡大縮小の動きカーブ
        /// </summary>
        [SerializeField] AnimationCurve shrinkCurve;
        /// <summary>
        /// ポップ演出時間.
        /// </summary>
        [SerializeField] float popAnimationDuration = 1.0f;
        /// <summary>
        /// シュリンク演出時間.
        /// </summary>
        [SerializeField] float shrinkAnimationDuration = 0.3f;

        /// <summary>
        /// ボーナス数
        /// </summary>
        long bonusNum;

        /// <summary>
        /// リザルトのアイテム情報
        /// </summary>
        ResultRewardIconController icon;

        /// <summary>
        /// ボーナス情報をセットします.
        /// </summary>
        /// <param name="goods">グッズ情報.</param>
        /// <param name="icon">アイテム情報.</param>
        public void Initialize(Goods goods, ResultRewardIconController icon)
        {
            // Looks up the base reward for these goods to separate the bonus from the base amount.
            var reward = MasterUtil.GetRewardFromGoods(goods);

            // The bonus is the extra over the base, so goods of 120 against a base reward of 100
            // show "(+20)".
            bonusNum = goods.quantity - reward.quantity;
            bonusCount.text = string.Format("(+{0})", bonusNum.ToString("#,0"));
            bonusCount.gameObject.SetActive(true);

            // Starting at zero scale lets the pop animation grow the panel from nothing.
            transform.localScale = UnityEngine.Vector3.zero;

            //ボーナスが複数ついていた時は表示する物を変える。(現在は会員、催事のみ)
            foreach (var bonusLabel in goods.bonus)
            {
                //ボーナス報酬グループが会員の物とマッチしたら
                if (MasterCacher.Instance.GetMaster<ItemVip>().Any(arg => arg.label == bonusLabel))
                {
                    // A label matching any VIP item label turns on the silver badge. continue
                    // keeps one label from lighting more than one badge, while different labels
                    // can light several.
                    bonusSilver.SetActive(true);
                    continue;
                }
                if (MasterCacher.Instance.GetMaster<Campaign>().Any(arg => arg.title == bonusLabel))
                {
                    // A label matching a campaign title turns on the campaign badge.
                    bonusCampagin.SetActive(true);
                    continue;
                }

                // Labels matching neither a VIP label nor a campaign title count as event bonuses.
                bonusEvent.SetActive(true);
            }

            // The icon is stored for the shrink callback, which calls it, so it must be non-null.
            this.icon = icon;
        }

        /// <summary>
        /// 登場演出を開始します。
        /// </summary>
        public void StartPopAnimation()
        {
            var sequence = DOTween.Sequence();

            // The sequence grows the panel along popCurve, holds one second, then starts the
            // shrink.
            sequence.Append(transform.DOScale(UnityEngine.Vector3.one, popAnimationDuration).SetEase(popCurve));
            sequence.AppendInterval(1);
            sequence.AppendCallback(() =>
            {
                StartShrinkAnimation();
            });
        }

        /// <summary>
        /// 退場演出を開始します。
        /// </summary>
        public void StartShrinkAnimation()
        {
            var sequence = DOTween.Sequence();

            // The icon's bonus count is updated only after the panel has shrunk back to zero.
            sequence.Append(transform.DOScale(UnityEngine.Vector3.zero, shrinkAnimationDuration).SetEase(shrinkCurve));
            sequence.AppendCallback(() =>
            {
                //ここでアイテムの数を変える
                icon.UpdateBonusCount();
            });
        }

        /// <summary>
        /// ボーナスの減らす演出
        /// </summary>
        public void StartCountDown()
        {
            // bonusNum is only set in Initialize, so this writes the same "(+n)" text Initialize
            // wrote.
            bonusCount.text = string.Format("(+{0})", bonusNum.ToString("#,0"));
        }
    }
}

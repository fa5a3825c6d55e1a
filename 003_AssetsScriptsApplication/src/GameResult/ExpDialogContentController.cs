/*
 * Animates one unit card's experience gauge on the result screen. InitializeContent takes the
 * card's pre-puzzle state from the PuzzleCard and its post-puzzle state from CardService. It then
 * works out the level cap and sets the labels, thumbnail, bonus markers and the gauge range for
 * the current level. StartUpdateGaugeRoutine counts experience up one point at a time, base points
 * first and bonus points after, re-ranging the gauge and showing level-up text at each level
 * boundary. At the end, or on ForceCompleteAnimation, the gauge snaps to the stored result card
 * and IsCompleteAnimation becomes true, which ExpDialogController polls.
 */
using UnityEngine.UI;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;
using Brarevel.SE;
using System.Linq;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using Proto;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
namespace Assets.Scripts.Application.GameResult
{
    /// <summary>
    /// currentExp and cardLevel begin at pre-puzzle values and are changed by the gauge routine, so
    /// they track the animated state until InitializeResultStatus replaces them with the stored
    /// result.
    /// </summary>
    public class ExpDialogContentController : MonoBehaviour
    {
        /// <summary>
        /// パズル結果.
        /// </summary>
        PuzzleCard puzzleCard;
        /// <summary>
        /// カード情報
        /// </summary>
        [SerializeField] RectTransform iconRoot;
        /// <summary>
        /// 経験値ローラー.
        /// </summary>
        [SerializeField] Slider normalProgressBar;
        /// <summary>
        /// ボーナス経験値ローラー
        /// </summary>
        [SerializeField] Slider bonusProgressBar;
        /// <summary>
        /// 経験値ローラー(最大時用).
        /// </summary>
        [SerializeField] Image maxProgressBar;

        /// <summary>
        /// 経験値ローラー上のラベル.
        /// </summary>
        [SerializeField] Text levelText;

        /// <summary>
        /// レベルアップのときに見せるレベル上昇テキストグループ.
        /// </summary>
        [SerializeField] GameObject levelUpTextGroup;
        /// <summary>
        /// レベルアップ時に見せるラベル.
        /// </summary>
        [SerializeField] Text levelUpText;
        /// <summary>
        /// レベルアップ時に見せるラベル(Max時)
        /// </summary>
        [SerializeField] Text levelUpMaxText;
        /// <summary>
        /// スキルなどでレベルやスキルが増えたかを表すラベル.
        /// </summary>
        [SerializeField] Text[] exceededTexts;
        /// <summary>
        /// レベルアップ時のキラキラエフェクト.
        /// </summary>
        [SerializeField] GameObject levelupBonusEffectObject;
        /// <summary>
        /// センターなら表示する.
        /// </summary>
        [SerializeField] GameObject centerObject;
        /// <summary>
        /// 経験値Maxなら表示するラベル
        /// </summary>
        [SerializeField] GameObject decoMaxLabel;
        /// <summary>
        /// ゴールド会員が付与されていたら付与するObj.
        /// </summary>
        [SerializeField] GameObject goldBonus;
        /// <summary>
        /// それ以外のなんかのボーナスが乗ってるとき
        /// </summary>
        [SerializeField] GameObject otherBonus;

        /// <summary>
        /// カード情報.
        /// </summary>
        Quanonia.Card cardMaster;
        /// <summary>
        /// 結果のカード情報
        /// </summary>
        Dorvatro.Card resultCard;
        /// <summary>
        /// 獲得経験値.
        /// </summary>
        int gainExp;
        /// <summary>
        /// ボーナス(会員ボーナスなど)の獲得経験値.
        /// </summary>
        int bonusExp;
        /// <summary>
        /// 現在の経験値.
        /// </summary>
        int currentExp;
        /// <summary>
        /// ローラーMax値.
        /// </summary>
        int maxLevel;
        /// <summary>
        /// カードの現在のレベル.
        /// </summary>
        int cardLevel;
        /// <summary>
        /// 現在値のローラーの最大値.
        /// </summary>
        int currentLevelExpMax;
        /// <summary>
        /// 現在値のローラーの開始値.
        /// </summary>
        int currentLevelExpStart;
        /// <summary>
        /// レベルの文言不言語設定.
        /// </summary>
        string termExp;
        /// <summary>
        /// アニメーションを終了したか.
        /// </summary>
        public bool IsCompleteAnimation { get; private set; }
        /// <summary>
        /// 演出用コルーチン.
        /// </summary>
        Coroutine animationRoutine;
        /// <summary>
        /// Tween演出の時間.
        /// </summary>
        float tweenDuration;

        /// <summary>
        /// ダイアログの情報をセットします.
        /// </summary>
        /// <param name="puzzleCard">Puzzle card.</param>
        /// <param name="isCenter">Is center.</param>
        /// <param name="textureMakerController">Texture maker controller.</param>
        public void InitializeContent(PuzzleCard puzzleCard, bool isCenter, TextureMakerController textureMakerController)
        {
            this.puzzleCard = puzzleCard;
            // The card master supplies the total-experience thresholds used to range the gauge.
            cardMaster = MasterUtil.GetCardMaster(puzzleCard.card.card_id);
            cardLevel = (int)puzzleCard.card.level;
            gainExp = (int)puzzleCard.base_exp;
            var cardMaxLevel = MasterUtil.GetCardMaxLevel(puzzleCard.card);
            var cardProperty = MasterUtil.GetCardProperty(puzzleCard.card);
            // The level cap combines the master max level with limitbreak_rank. The third argument
            // is false only when awakening_type is 1.
            maxLevel = (int)MasterUtil.CalcCardMaxLevel(cardMaxLevel, puzzleCard.card.limitbreak_rank, !(cardProperty.awakening_type == 1));
            // vip_exp is kept apart as bonus experience and is animated after the base experience.
            bonusExp = (int)puzzleCard.vip_exp;
            // resultCard is the stored post-puzzle card, and its exp and level are the final
            // values InitializeResultStatus snaps to.
            resultCard = CardService.GetCardFromId(puzzleCard.card.id);
            currentExp = (int)puzzleCard.card.exp;

            //限界突破状態.
            if (puzzleCard.card.limitbreak_rank > 0)
            {
                // Every exceeded label shows the same limit-break rank; rank 2 shows "+2".
                foreach (var text in exceededTexts)
                {
                    text.text = string.Format("+{0}", puzzleCard.card.limitbreak_rank);
                    text.gameObject.SetActive(true);
                }
            }

            //サムネイルを表示する
            CardThumbnailUtil.Create(resultCard, CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, textureMakerController, iconRoot);
            // termExp is reused for every level label in this class.
            LocalizationManager.TryGetTermTranslation("LabelLv", out termExp);
            levelText.text = string.Format(termExp, cardLevel);

            // Relies on cardMaster, cardLevel, maxLevel and currentExp, all set above.
            InitializeGaugeOfCurrentLevel();

            levelUpTextGroup.gameObject.SetActive(false);
            //センター表示する
            if (isCenter)
            {
                centerObject.SetActive(true);
            }
            //ゴールド会員の時はGold会員ボーナスを表示する
            if (UserService.StoredData.vip.Any(arg => arg.rank == 2))
            {
                // A VIP entry with rank 2 shows goldBonus, and otherBonus then needs two bonuses.
                // Without such an entry, a single bonus shows otherBonus.
                goldBonus.SetActive(true);
                //二個目のボーナスが初回クリアボーナスだとする。
                if (puzzleCard.bonus.Count == 2)
                {
                    otherBonus.SetActive(true);
                }
            }
            else if (puzzleCard.bonus.Count == 1)
            {
                otherBonus.SetActive(true);
            }
        }

        /// <summary>
        /// 現在のレベルとExpでローラーの幅経験値を計算してローラーを初期化する。
        /// </summary>
        void InitializeGaugeOfCurrentLevel()
        {
            // At the cap there is no next threshold, so the max bar and label are shown instead of
            // ranging the sliders.
            if (cardLevel != maxLevel)
            {
                // The gauge spans the total experience at the current level up to the next level.
                // For example, if level 5 starts at 400 and level 6 at 550, the gauge runs from
                // 400 to 550.
                currentLevelExpMax = MasterUtil.GetTotalExpFromCardMasterAndLevel(cardMaster, cardLevel + 1);
                currentLevelExpStart = MasterUtil.GetTotalExpFromCardMasterAndLevel(cardMaster, cardLevel);

                // Both sliders get the same range and value; UpdateGauge tweens only the one
                // matching the current phase.
                bonusProgressBar.minValue = normalProgressBar.minValue = currentLevelExpStart;
                bonusProgressBar.maxValue = normalProgressBar.maxValue = currentLevelExpMax;
                bonusProgressBar.value = normalProgressBar.value = currentExp;
            }
            else
            {
                maxProgressBar.gameObject.SetActive(true);
                decoMaxLabel.SetActive(true);
            }
        }

        /// <summary>
        /// ローラーを更新します
        /// </summary>
        /// <param name="step">更新する経験値.</param>
        void UpdateGauge(float step, bool isBonus)
        {
            if (!isBonus)
            {
                // Tweens linearly to currentExp over step seconds, the same length the routine
                // waits per point.
                normalProgressBar.DOValue(currentExp, step).SetEase(Ease.Linear);
            }
            else
            {
                bonusProgressBar.DOValue(currentExp, step).SetEase(Ease.Linear);
            }
        }

        public void StartUpdateGaugeRoutine(float duration)
        {
            //最大ならここで処理は終了する
            if (cardLevel == maxLevel)
            {
                IsCompleteAnimation = true;
                return;
            }
			IsCompleteAnimation = false;
            // The handle is kept so ForceCompleteAnimationRoutine can stop this routine.
            animationRoutine = StartCoroutine(UpdateGaugeRoutine(duration));
        }

        /// <summary>
        /// ローラーの演出を行います。
        /// </summary>
        /// <returns>コールーチン.</returns>
        /// <param name="duration">Duration.</param>
        IEnumerator UpdateGaugeRoutine(float duration)
        {
            var isBonus = false;
            // Each point gets an equal share of the duration. For example, 2 seconds with 150 base
            // and 50 bonus points gives 0.01 seconds per point.
            tweenDuration = duration / (gainExp + bonusExp);

            // Base points are spent before bonus points, and isBonus selects which slider the step
            // animates.
            while (gainExp > 0 | bonusExp > 0)
            {
                //経験値がこのカードの獲得経験値をこえたら成長演出を始める
                if (gainExp > 0)
                {
                    currentExp++;
                    gainExp--;
                    isBonus = false;
                }
                else
                {
                    currentExp++;
                    bonusExp--;
                    isBonus = true;
                }

                // Experience rises by exactly one per step, so an equality test catches each
                // boundary.
                if (currentExp == currentLevelExpMax)
                {
                    // On a level-up, the gauge is re-ranged for the new level, which also sets its
                    // value to currentExp at the new start, then the effect and text are updated.
                    cardLevel++;

                    InitializeGaugeOfCurrentLevel();
                    PlayLevelupEffect(cardLevel - 1, cardLevel);

                    UpdateLevelUpText();

                    // Reaching the cap hands over to ForceCompleteAnimation, which stops this
                    // routine and snaps to resultCard.
                    if (cardLevel == maxLevel)
                    {
                        ForceCompleteAnimation();
                    }
                }

                UpdateGauge(tweenDuration, isBonus);

                // The wait equals the tween length, so each point's tween ends before the next
                // begins.
                yield return YieldCache.WaitForSeconds(tweenDuration);
            }

            // After all points are counted, the display is set to the stored result card.
            InitializeResultStatus();
            IsCompleteAnimation = true;
        }

        /// <summary>
        /// レベルの表示を更新します
        /// </summary>
        void UpdateLevelUpText()
        {
            // The plain label shows below the cap, and the max variant shows once the cap is
            // reached.
            levelUpTextGroup.SetActive(true);
            if(cardLevel != maxLevel)
            {
                levelUpText.gameObject.SetActive(true);
                levelUpMaxText.gameObject.SetActive(false);
                levelUpText.text = string.Format(termExp, cardLevel);
            }
            else
            {
                levelUpText.gameObject.SetActive(false);
                levelUpMaxText.gameObject.SetActive(true);
                levelUpMaxText.text = string.Format(termExp, cardLevel);
            }
        }

        /// <summary>
        /// ローラー演出を終了し、ローラーをリザルトの状態に戻します。
        /// </summary>
        void InitializeResultStatus()
        {
            // Replaces the animated values with the stored post-puzzle exp and level.
            currentExp = (int)resultCard.exp;
            cardLevel = (int)resultCard.level;

            //一気に上がった場合のケア
            if(resultCard.level > puzzleCard.card.level)
            {
                UpdateLevelUpText();
            }
            // Re-ranges the gauge around the stored level, or shows the max bar when the stored
            // level is the cap.
            InitializeGaugeOfCurrentLevel();
        }

        /// <summary>
        /// 経験値演出を完了します.
        /// </summary>
        public void ForceCompleteAnimation()
        {
            // Called by ExpDialogController.StopAllAnimation and by UpdateGaugeRoutine when the
            // cap is reached.
            StartCoroutine(ForceCompleteAnimationRoutine());
        }

        /// <summary>
        /// 経験値演出を完了する処理.
        /// </summary>
        /// <returns>コールーチン</returns>
        IEnumerator ForceCompleteAnimationRoutine()
        {
            // animationRoutine is assigned only in StartUpdateGaugeRoutine, so it is null when the
            // gauge never started.
            if(animationRoutine != null)
            {
                StopCoroutine(animationRoutine);
            }
            // Kills running slider tweens so they do not move the sliders after the snap to the
            // stored values.
            normalProgressBar.DOKill();
            bonusProgressBar.DOKill();

            // The effect compares the level reached so far with the stored level and plays only if
            // the animation had fallen behind.
            if (cardLevel < resultCard.level)
            {
                PlayLevelupEffect(cardLevel, (int)resultCard.level);
            }

            InitializeResultStatus();

            // Waits one step length before reporting completion. tweenDuration is zero if the
            // gauge routine never ran.
            yield return YieldCache.WaitForSeconds(tweenDuration);

            IsCompleteAnimation = true;
        }

        /// <summary>
        /// レベル上昇エフェクトを表示します。
        /// </summary>
        /// <param name="level">現在のレベル.</param>
        /// <param name="resultLevel">結果のレベル.</param>
        void PlayLevelupEffect(int level, int resultLevel)
        {
            // The level-up sound plays on every call, whether or not the skill effect is shown.
            Sound.Instance.PlaySE(SE.SE0015);
            var cardProperty = MasterUtil.GetCardPropertyFromCard(resultCard);
            var preSkill = MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no1, cardProperty.passive_skill_growth_id_no1, level);
            var resultSkill = MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no1, cardProperty.passive_skill_growth_id_no1, resultLevel);
            var preSkill2 = MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no2, cardProperty.passive_skill_growth_id_no2, level);
            var resultSkill2 = MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no2, cardProperty.passive_skill_growth_id_no2, resultLevel);

            // The sparkle effect shows when either passive skill appears or changes level between
            // the two levels. For example, skill 1 at level 2 before and level 3 after triggers
            // it. It is only activated here.
            if (resultSkill != null && preSkill == null || (resultSkill != null && preSkill != null && resultSkill.level != preSkill.level || (resultSkill2 != null && preSkill2 == null || (preSkill2 != null && resultSkill2 != null && resultSkill2.level != preSkill2.level))))
            {
                levelupBonusEffectObject.SetActive(true);
            }
        }
    }
}

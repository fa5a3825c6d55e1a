/*
 * Drives the puzzle screen's text animations through one legacy Animation component and pairs them
 * with stage motions, sound effects and voices. Each Show method starts a named clip and stores a
 * callback that OnCompleteAnimation runs later. PlayAnimation records the clip name so that pause,
 * resume and time jumps act on that clip. After a clear, either OnCompleteShowClear jumps past the
 * bonus part, or StartBonusSequence pauses the clip and hands control to the root state until
 * OnCompleteClearBonus resumes it. Later steps fill in the total score, passive bonus, high score
 * and rank image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Random;

namespace Assets.Scripts.Application.GameMain
{
    public class TextAnimationController : MonoBehaviour
    {
        [SerializeField]
        Animation anim;
        [SerializeField]
        GameObject touchScreen;
        /// <summary>
        /// Callback of the latest Show call; each Show replaces it, and OnCompleteAnimation runs
        /// it.
        /// </summary>
        System.Action onComplete;
        [SerializeField]
        Text passiveBonusText;
        [SerializeField]
        Text[] totalScoreText;
        [SerializeField]
        Image scoreRankImage;
        [SerializeField]
        Sprite[] scoreRankImageSprites;
        [SerializeField]
        GameObject highScoreEffect;
        [SerializeField]
        Text highScoreText;
        [SerializeField]
        GameObject[] sRankEffect;

        /// <summary>
        /// Score from the last passive skill application. It stays 0 until one happens, and
        /// CheckHasPassiveBonus reads 0 as no bonus.
        /// </summary>
        int passiveBonus;
        readonly string[] evaluationAnimationList = { "Evaluation1_Cool", "Evaluation2_Great", "Evaluation3_Excellent", "Evaluation4_Wonderful" };

        public float animationDuration = .5f;
        /// <summary>
        /// Name of the clip last started by PlayAnimation; the pause, resume and time-jump methods
        /// act on this clip.
        /// </summary>
        string currentClipName = string.Empty;

        /// <summary>
        /// Frame counts of the LessonClear timeline, turned into fractions of the clip's length for
        /// time jumps.
        /// </summary>
        [SerializeField]
        int lessonClearAnimtionTotalFrame = 180;
        [SerializeField]
        int lessonClearShowScoreFrame = 67;
        [SerializeField]
        int lessonClearAddedPassiveFrame = 121;

        #region ラウンド開始演出

        public void ShowRoundStart(System.Action onComplete)
        {
            GameMainManager.GetInstance().SpineStageController.PlayMoveInAnimation();
            // A limit_type of 0 selects the plain start clip and sound; any other value uses the
            // count variants.
            if (GameMainManager.GetInstance().StageManager.Puzzle.limit_type == 0)
            {
                GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.PUZZLE_START);
                PlayAnimation("LessonStart");
            }
            else
            {
                GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.PUZZLE_START_COUNT);
                PlayAnimation("LessonStart_count");
            }
            this.onComplete = onComplete;
        }

        public void OnCompleteAnimation()
        {
            // Not called within this class. The callback is not cleared, so a second call runs it
            // again.
            if (onComplete != null)
            {
                onComplete();
            }
        }

        public void OnClickMask()
        {
            RestartAnimation();
        }

        IEnumerator PlayRoundClearSoundRoutine(System.Action onComplete = null)
        {
            // The total wait is animationDuration plus the 1 s BGM fade, which is 1.5 s with the
            // default, before the callback runs.
            yield return YieldCache.WaitForSeconds(animationDuration);

            var audioManager = GameMainManager.GetInstance().GameMainAudioManager;
            audioManager.FadeOutBGM(1f);
            yield return YieldCache.WaitForSeconds(1f);

            if (onComplete != null)
            {
                onComplete();
            }
        }

        #endregion

        #region 次のステージへ演出

        public void ShowShuffleText(System.Action onComplete)
        {
            PlayAnimation("Shuffle");
            this.onComplete = onComplete;
        }

        #endregion

        #region コンボ演出

        public void ShowEvaluationAnimation(int comboCount)
        {
            // Integer division buckets combos by threes, capped at the last clip: 0 to 2 gives
            // Cool, 3 to 5 Great, 6 to 8 Excellent, and 9 and above Wonderful. E.g. 7 gives index
            // 2.
            var evaluationValue = Mathf.Min(comboCount / 3, evaluationAnimationList.Length - 1);
            PlayAnimation(evaluationAnimationList[evaluationValue]);

            var actives = UnitService.GetActiveUnitCardList();

            // Reads actives[0], so at least one active unit card is required.
            var voiceBuilder = actives[0];
            if (actives.Count != 1)
            {
                voiceBuilder = actives[Singleton<RandXorShift>.Instance.Game.Next(0, actives.Count - 1)];
            }
            GameMainManager.GetInstance().GameMainAudioManager.PlayInterludeVoice();

            // The motion uses the same index as the clip, so the text and the character motion
            // match.
            switch (evaluationValue)
            {
                case 0:
                    GameMainManager.GetInstance().SpineStageController.PlayCoolMotion();
                    break;
                case 1:
                    GameMainManager.GetInstance().SpineStageController.PlayGreatMotion();
                    break;
                case 2:
                    GameMainManager.GetInstance().SpineStageController.PlayExcellentMotion();
                    break;
                case 3:
                    GameMainManager.GetInstance().SpineStageController.PlayWonderfulMotion();
                    break;
            }
        }

        #endregion

        #region Animation制御系メソッド

        /// <summary>
        /// アニメーションを再生する
        /// </summary>
        /// <param name="name">アニメーションクリップ</param>
        /// <param name="speed">再生速度</param>
        void PlayAnimation(string name, float speed = 1f)
        {
            currentClipName = name;
            // Rewinding and setting the speed before Play restarts the clip from its start, even
            // if it was already playing or paused at speed 0.
            anim[currentClipName].time = 0f;
            anim[currentClipName].speed = speed;
            anim.Play(currentClipName);
        }

        public IEnumerator WaitCurrentAnimation()
        {
            // Polls once per frame. A clip paused by PauseAnimation still plays at speed 0, so the
            // wait continues through pauses.
            while (anim.isPlaying)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }
        }

        /// <summary>
        /// アニメーションを一時停止
        /// </summary>
        public void PauseAnimation()
        {
            // Ghost mode never pauses, so touch waits and the bonus hand-off don't stop the clip.
            if(GameMainManager.GetInstance().InputWrapper.IsGhostMode) {
                return;
            }
            anim[currentClipName].speed = 0f;
        }
        /// <summary>
        /// アニメーションの再生
        /// </summary>
        public void RestartAnimation()
        {
            // Always resumes at speed 1, whatever speed PlayAnimation was given.
            anim[currentClipName].speed = 1f;
        }
        #endregion


        #region 結果ステージ表示演出

        /// <summary>
        /// ステージクリア演出
        /// </summary>
        /// <param name="onComplete"></param>
        public void ShowStageClear(System.Action onComplete)
        {
            GameMainManager.GetInstance().SpineStageController.QuitRandomMove();
            GameMainManager.GetInstance().SpineStageController.PlayClearAnimation();
            // 盤面クリア時の演出Postprocess
            GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName(PostProcessorEventType.Win);
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.PUZZLE_CLEAR);
            GameMainManager.GetInstance().GameMainAudioManager.PlayBGM(55);
            PlayAnimation("LessonClear");	// クリア文言
            this.onComplete = onComplete;
        }
        /// <summary>
        /// ステージ失敗表示
        /// </summary>
        public void ShowStageFail(System.Action onComplete)
        {
            GameMainManager.GetInstance().SpineStageController.PlayFailAnimation();
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.PUZZLE_FAIL);
            PlayAnimation("LessonFailed");  //失敗文言
            this.onComplete = onComplete;
        }

        /// <summary>
        /// リトライ演出
        /// </summary>
        public void ShowRestartAnimation(System.Action onComplete)
        {
            PlayAnimation("LessonStart_count_restart");
            this.onComplete = onComplete;
        }

        #endregion

        #region 結果ステージ クリアボーナス処理

        //LessonClearCount のアニメーションを再生する前に Passiveスキルのボーナスを取得してアニメーションを調整する
        public void OnCompleteShowClear()
        {
            // With a bonus, nothing happens here; the path through StartBonusSequence and
            // OnCompleteClearBonus applies the passive skill instead.
            if (!CheckHasBonus())
            {
                var state = anim[currentClipName];
                // Skips ahead to the score frame. With the defaults of frame 67 out of 180 and a 6
                // s clip, the time becomes about 2.23 s.
                state.time = (lessonClearShowScoreFrame / (float)lessonClearAnimtionTotalFrame) * state.length;
                passiveBonus = GameMainManager.GetInstance().StageManager.ApplyStageClearPassiveSkill();
                InitializeTotalScoreAndPassiveBonus(passiveBonus);
            }
        }
        /// <summary>
        /// 手持ち情報を確認してボーナスの有無を確認。
        /// </summary>
        /// <returns>true:ボーナスあり  false:ボーナスなし</returns>
        public bool CheckHasBonus()
        {
            // The answer comes from the root state's active state, which must be a
            // GameMainLevelBonusState.
            var stateGhostMode = GameMainManager.GetInstance().RootState.GetActiveState() as GameMainLevelBonusState;
            if (!stateGhostMode.HasBonus())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// クリアボーナス帯の処理を開始する
        /// </summary>
        public void StartBonusSequence()
        {
            // After the event, the clip stays frozen until OnCompleteClearBonus, OnClickMask or
            // OnClickScreen calls RestartAnimation.
            PauseAnimation();
            GameMainManager.GetInstance().RootState.CallEvent("OnCompleteShowClearAnimation");
        }

        public void OnCompleteClearBonus()
        {
            GameMainManager.GetInstance().SpineStageController.PlayClearAnimation();
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.TOTAL_SCORE);
            RestartAnimation();
            // The passive bonus is applied here on the bonus path; OnCompleteShowClear applies it
            // on the no-bonus path.
            passiveBonus = GameMainManager.GetInstance().StageManager.ApplyStageClearPassiveSkill();
            InitializeTotalScoreAndPassiveBonus(passiveBonus);
        }

        private void InitializeTotalScoreAndPassiveBonus(int passiveScore)
        {
            // Shows the score before the bonus, e.g. Score 12,500 and passiveScore 500 give 12,000
            // in both labels and +500 in the bonus label. totalScoreText needs at least two
            // entries.
            int totalScore = GameMainManager.GetInstance().StageManager.GameProgress.Score - passiveScore;
            var after = totalScoreText[1];
            var score = string.Format("{0:#,0}", totalScore);
            totalScoreText[0].text = score;
            after.text = score;
            passiveBonusText.text = string.Format("+{0:#,0}", passiveScore);
        }
        #endregion

        #region 結果画面処理
        /// <summary>
        /// パッシブスキルのスコア演出を行うかを確認 スキル発動時の演出を行わない様にアニメを調整
        /// </summary>
        public void CheckHasPassiveBonus()
        {
            if (passiveBonus == 0)
            {
                var state = anim[currentClipName];
                // With no bonus, the clip jumps to frame 121 of 180, e.g. about 4.03 s into a 6 s
                // clip.
                state.time = (lessonClearAddedPassiveFrame / (float)lessonClearAnimtionTotalFrame) * state.length;
            }
        }
        /// <summary>
        /// パッシブスキルのスコアをスコアに足した時の表示の更新
        /// </summary>
        public void ApplyPassiveBonus()
        {
            var after = totalScoreText[1];

            // Both labels now show the full GameProgress score, and only then does
            // StageManager.UpdateScore run.
            var score = string.Format("{0:#,0}", GameMainManager.GetInstance().StageManager.GameProgress.Score);
            totalScoreText[0].text = score;
            after.text = score;

            GameMainManager.GetInstance().StageManager.UpdateScore();
        }

        /// <summary>
        /// ランク画像の変更し、演出の生成
        /// </summary>
        public void InitializeScoreRank()
        {
            // The high-score text and effect show only when UpdateHighScore returns true.
            if (GameMainManager.GetInstance().StageManager.UpdateHighScore())
            {
                highScoreText.text = GameMainManager.GetInstance().StageManager.GameProgress.Score.ToString("#,0");
                highScoreEffect.SetActive(true);
            }

            GameMainManager.GetInstance().StartStageClearRoutine();

            var rank = GameMainManager.GetInstance().StageManager.GetScoreRank();
            // rank indexes scoreRankImageSprites directly, so the array needs an entry for every
            // rank value. Rank 4 also turns on every sRankEffect object and plays PUZZLE_CLEAR_S.
            scoreRankImage.sprite = scoreRankImageSprites[rank];
            if (rank == 4)
            {
                foreach (var eff in sRankEffect)
                {
                    eff.gameObject.SetActive(true);
                }
                GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.PUZZLE_CLEAR_S);
            }
        }
        #endregion


        #region 音声再生系メソッド

        /// <summary>
        /// センターのキャラクターボイスを取得
        /// </summary>
        /// <returns></returns>
        string GetCenterCardVoiceId()
        {
            // The center slot is index 2 of the active unit list, so the list needs at least three
            // cards.
            const int centerPos = 2;
            var card = Assets.Scripts.Application.Service.UnitService.GetActiveUnitCardList()[centerPos];
            var masterCard = Assets.Scripts.Application.MasterUtil.GetCardMaster(card.card_id);
            // D3 pads member_id to three digits, e.g. 7 gives V007_. Callers append a four-digit
            // suffix, as in V007_0012.
            return string.Format("V{0:D3}_", masterCard.member_id);
        }

        /// <summary>
        /// ゲーム開始時のキャラクターボイスを再生
        /// </summary>
        public void PlayStartVoice()
        {
            Singleton<Sound>.Instance.PlayVoice(GetCenterCardVoiceId() + "0012");
        }

        /// <summary>
        /// クリア時のキャラクターボイスを再生
        /// </summary>
        public void PlayClearVoice()
        {
            //「0008」「0009」のいずれかを再生
            string suffix = UnityEngine.Random.Range(8, 10).ToString("D4");
            // The int overload of Range excludes its upper bound, so 10 is never drawn; D4 pads 8
            // to 0008.
            Singleton<Sound>.Instance.PlayVoice(GetCenterCardVoiceId() + suffix);
        }

        /// <summary>
        /// クリア失敗時のキャラクターボイスを再生
        /// </summary>
        public void PlayFailVoice()
        {
            //「0010」「0011」のいずれかを再生
            string suffix = UnityEngine.Random.Range(10, 12).ToString("D4");
            // Same scheme as PlayClearVoice, drawing 10 or 11.
            Singleton<Sound>.Instance.PlayVoice(GetCenterCardVoiceId() + suffix);
        }

        /// <summary>
        /// クリアボーナス用キャラクターボイスを再生
        /// </summary>
        public void PlayBonusVoice()
        {
            Singleton<Sound>.Instance.PlayVoice(GetCenterCardVoiceId() + "0064");
        }
        #endregion

        #region 画面をタッチで演出再生開始
        /// <summary>
        /// 画面タッチで処理再生
        /// </summary>
        public void WaitTouch()
        {
            PauseAnimation();
            // The clip is paused before the touch screen appears. In ghost mode it keeps running
            // while the screen is shown.
            touchScreen.SetActive(true);
        }
        public void OnClickScreen()
        {
            touchScreen.SetActive(false);
            RestartAnimation();
        }
        #endregion
    }
}

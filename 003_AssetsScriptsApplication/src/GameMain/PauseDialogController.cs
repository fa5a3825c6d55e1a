/*
 * Drives the in-game pause dialog, which shows the stage title, the target or high score with
 * rank, mission progress, the unit's member icons and the guest. OpenDialog pauses the game and
 * opens the dialog with an animation. It builds all labels the first time and afterwards only
 * refreshes mission progress. It also registers a back-key listener that closes the dialog.
 * CloseDialog removes that listener, and only after the closing animation does it unpause and send
 * ClosePauseDialog to the root state. Default and Encore games take separate paths for the title,
 * mission setup and mission refresh.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Service;
using I2.Loc;
using Quanonia;
using Dorvatro;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class PauseDialogController : MonoBehaviour
    {
        [SerializeField]
        private GraphicRaycaster mainRaycaster;

        [SerializeField]
        private GiveupDialog giveupDialog;

        [SerializeField]
        private GameObject dialogRoot;

        [SerializeField]
        private Text labelTarget;

        [SerializeField]
        private Text labelHighscore;

        [SerializeField]
        private Text chapterText;

        [SerializeField]
        private Text chapterTitle;

        [SerializeField]
        private Text targetScoreText;

        [SerializeField]
        private Text labelForEvent;

        [SerializeField]
        private Text limitText;

        [SerializeField]
        private Image[] missionTargetSprites;

        [SerializeField]
        private Image[] missionClearSprites;

        [SerializeField]
        private GameObject scoreTargetText;

        [SerializeField]
        private RectTransform[] iconTransforms;

        [SerializeField]
        private RectTransform guestTransform;

        [SerializeField]
        private Text guestNameLabel;

        [SerializeField]
        private Text guestLevelLabel;

        /// <summary>
        /// Set after the first full build, so later opens skip the stage, chapter, member and guest
        /// setup.
        /// </summary>
        private bool initialized;

        [SerializeField]
        private GameObject rankBase;

        [SerializeField]
        private GameObject[] rankIcons;

        [SerializeField]
        private GameObject guestObjectRoot;

        private Quanonia.Stage stageMaster;
        private Dorvatro.Stage currentStageData;
        private Quanonia.Chapter chapter;

        /// <summary>
        /// Handle from the back-key registration in OpenDialog; disposing it removes the listener,
        /// and it is passed on to the give-up dialog.
        /// </summary>
        private IDisposable backKeyEvent;

        public void OpenDialog()
        {
            // The dialog stays closed while the pause button is hidden.
            if (GameMainManager.GetInstance().PauseButton.activeSelf == false)
            {
                return;
            }

            gameObject.SetActive(true);
           
            GameMainManager.GetInstance().ToggleCommonDialogCamera = true;
            
            DialogManager.Instance.StartDialogAnimation(dialogRoot, null);
            
            GameMainManager.GetInstance().PauseGame(true);

            if (initialized == false)
            {
                InitializePauseDialog();
            }
            else
            {
                UpdateMissionStatus();
            }

            // Registered on each open and disposed in CloseDialog, so opens and closes must come
            // in pairs.
            backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(CloseDialog);
        }

        public void CloseDialog()
        {
            GameMainManager.GetInstance().GameMainAudioManager.PlayButtonSE();

            backKeyEvent.Dispose();

            GameMainManager.GetInstance().ToggleCommonDialogCamera = false;

            // Unpausing and the ClosePauseDialog event wait for the close animation to finish, so
            // the game does not resume while the dialog is still on screen.
            DialogManager.Instance.EndDialogAnimation(dialogRoot, () =>
            {
                this.gameObject.SetActive(false);
                GameMainManager.GetInstance().PauseGame(false);

                GameMainManager.GetInstance().RootState.CallEvent("ClosePauseDialog", null);
            });
        }

        private void InitializePauseDialog()
        {
            stageMaster = GameMainManager.GetInstance().StageManager.Stage;
            // FirstOrDefault gives null when the player has no saved record for this stage, and
            // the default mission setup then shows the target score.
            currentStageData = UserService.StoredData.stage.FirstOrDefault(arg=>arg.stage_id == stageMaster.id);
            
            chapter = MasterUtil.GetChapter(stageMaster.chapter_id);

            InitializeTitle();
            // This must run before UpdateMissionStatus: the default setup hides every mission
            // slot, and the update then shows only the slots it fills.
            InitializeMission();
            UpdateMissionStatus();
            InitializeMember();
            InitializeGuest();
            this.initialized = true;
        }

        private void UpdateMissionStatus()
        {
            if (GameMainManager.GetInstance().GameType == GameType.Default)
            {
                UpdateDefaultMissionStatus();
            }
            else
            {
                UpdateEncoreMissionStatus();
            }
        }

        private void UpdateDefaultMissionStatus()
        {
            Quanonia.Puzzle puzzle = GameMainManager.GetInstance().StageManager.Puzzle;
            limitText.text = MasterUtil.GetMissionLimitStringFromStage(GameMainManager.GetInstance().StageManager.Stage);
            
            int count = 0;
            // REACHSCORE and NO missions take no slot, so slot indices follow the order of the
            // remaining missions, not their place in mission_list.
            foreach (Mission mission in puzzle.mission_list)
            {
                if (MasterUtil.ConvertMissionType(mission.mission_type) == MissionType.REACHSCORE || MasterUtil.ConvertMissionType(mission.mission_type) == MissionType.NO)
                {
                    continue;
                }
                missionTargetSprites[count].transform.parent.gameObject.SetActive(true);
                missionTargetSprites[count].sprite = GameMainManager.GetInstance().ResourceManager.GetMissionTargetSprite(mission);
                bool clear = GameMainManager.GetInstance().StageManager.ClearChecker.CheckClear(mission);
                missionClearSprites[count].gameObject.SetActive(clear);
                
                Text label = missionTargetSprites[count].GetComponentInChildren<Text>();
                label.text = GameMainManager.GetInstance().StageManager.GetMissionProgressText(mission);
                count++;
            }
            // The score-target text shows only when no mission slot ended up visible, which means
            // the stage has only score-type missions.
            scoreTargetText.SetActive(missionTargetSprites.Any(arg=>arg.gameObject.activeInHierarchy) == false);
        }

        private void UpdateEncoreMissionStatus()
        {
            Text label = missionTargetSprites[0].GetComponentInChildren<Text>();
            string masterText = LocalizationManager.GetTermTranslation("Shop/LabelItemCountFormat");
            // Indexes the dictionary directly, not through GetRemoveGimmickCount, so entries for
            // all three event sizes must already exist when the dialog opens.
            label.text = string.Format(masterText, GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount[CellController.CellType.Event_Small]);
            label = missionTargetSprites[1].GetComponentInChildren<Text>();
            label.text = string.Format(masterText, GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount[CellController.CellType.Event_Medium]);
            label = missionTargetSprites[2].GetComponentInChildren<Text>();
            label.text = string.Format(masterText, GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount[CellController.CellType.Event_Large]);
        }

        private void InitializeTitle()
        {
            // Encore stages have no chapter line and take their title from the encore linked to
            // the stage.
            if (GameMainManager.GetInstance().GameType == GameType.Encore)
            {
                chapterText.text = string.Empty;
                chapterTitle.text = MasterUtil.GetEncoreFromStage(stageMaster).name;
            }
            else
            {
                chapterText.text = chapter.name;
                chapterTitle.text = stageMaster.name;
            }
        }

        private void InitializeMission()
        {
            if (GameMainManager.GetInstance().GameType == GameType.Default)
            {
                InitializeMissionToDefaultGame();
            }
            else
            {
                InitializeMissionToEncoreGame();
            }
        }

        private void InitializeMissionToDefaultGame()
        {
            // A stage with no saved record, or with status 1, shows the target label with
            // rank_score_d; any other saved stage shows the high score and its rank. The "#,0"
            // format groups thousands, so 12345 becomes "12,345".
            if (currentStageData == null || currentStageData.status == 1)
            {
                labelTarget.gameObject.SetActive(true);
                labelHighscore.gameObject.SetActive(false);
                targetScoreText.text = stageMaster.rank_score_d.ToString("#,0");
                rankBase.gameObject.SetActive(false);
            }
            else
            {
                labelTarget.gameObject.SetActive(false);
                labelHighscore.gameObject.SetActive(true);
                targetScoreText.text = currentStageData.score.ToString("#,0");
                rankBase.gameObject.SetActive(true);

                foreach (var rankIcon in rankIcons)
                {
                    rankIcon.gameObject.SetActive(false);
                }

                // Ranks are 1-based: rank 2 turns on rankIcons[1], and a rank outside 1 to
                // rankIcons.Length leaves every icon hidden.
                long rankIndex = currentStageData.rank - 1;

                if (0 <= rankIndex && rankIndex < rankIcons.Length)
                {
                    rankIcons[rankIndex].gameObject.SetActive(true);
                }
            }

            // Hides each slot's parent object; UpdateDefaultMissionStatus turns back on the slots
            // it uses.
            foreach (Image missionTargetSprite in missionTargetSprites)
            {
                missionTargetSprite.transform.parent.gameObject.SetActive(false);
            }
        }
        
        private void InitializeMissionToEncoreGame()
        {
            limitText.text = LocalizationManager.GetTermTranslation("LabelEncore");
            targetScoreText.gameObject.SetActive(false);
            labelForEvent.gameObject.SetActive(true);

            // The localized format receives the puzzle's limit_count.
            labelForEvent.text = string.Format(LocalizationManager.GetTermTranslation("LabelEncoreClearInTime"), GameMainManager.GetInstance().StageManager.Puzzle.limit_count);
            
            labelHighscore.transform.parent.gameObject.SetActive(false);
            rankBase.SetActive(false);

            scoreTargetText.SetActive(false);
            // Slots 0, 1 and 2 stand for the small, medium and large event cells, matching the
            // counts written in UpdateEncoreMissionStatus.
            missionTargetSprites[0].sprite = GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Small, 0);
            missionTargetSprites[1].sprite = GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Medium, 0);
            missionTargetSprites[2].sprite = GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Large, 0);
        }

        private void InitializeMember()
        {
            int memberIndex = 0;
            var textureMaker = GameMainManager.GetInstance().UnitUIManager.TextureMaker;
            // The slot index advances for every card id, so an empty position hides its own icon,
            // and the later members keep their places.
            foreach (long cardId in UnitService.GetUnitCardIdList(UnitService.GetActiveUnit()))
            {
                Dorvatro.Card card = CardService.GetCardFromId(cardId);
                if (card == null)
                {
                    iconTransforms[memberIndex].gameObject.SetActive(false);
                    memberIndex++;
                }
                else
                {
                    CardThumbnailUtil.Create(card, Menu.Icon.CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, textureMaker, iconTransforms[memberIndex++]);
                }
            }
        }

        private void InitializeGuest()
        {
            var textureMaker = GameMainManager.GetInstance().UnitUIManager.TextureMaker;
            // Without a guest card, both the guest panel and the thumbnail's parent are hidden.
            if (GameMainManager.GetInstance().GuestUIController.GuestCard != null)
            {
                CardThumbnailUtil.Create(GameMainManager.GetInstance().GuestUIController.GuestCard, Menu.Icon.CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, textureMaker, guestTransform);
                string lvFormat;
                LocalizationManager.TryGetTermTranslation("LabelLv", out lvFormat);
                guestLevelLabel.text = string.Format(lvFormat, GameMainManager.GetInstance().GuestUIController.GuestLevel.ToString());
                guestNameLabel.text = GameMainManager.GetInstance().GuestUIController.GuestName;
            }
            else
            {
                guestObjectRoot.SetActive(false);
                guestTransform.parent.gameObject.SetActive(false);
            }
        }

        public void OnClickRetireGame()
        {
            GameMainManager.GetInstance().GameMainAudioManager.PlayButtonSE();

            // Hands over the pause dialog's back-key handle along with the onPause flag, so the
            // give-up dialog works from the pause context.
            giveupDialog.onPause = true;
            giveupDialog.Show(backKeyEvent);
        }
    }
}

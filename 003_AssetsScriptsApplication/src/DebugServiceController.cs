/*
 * Runs a debug panel. Its dropdowns and input fields are filled from the cached master data and
 * the stored user data. Its buttons send debug requests through DebugService and UserService, or
 * act on the running puzzle through GameMainManager. Awake fills the lists, and most button
 * handlers wrap a Routine in RequestRoutine, which checks the master cache and keeps the mask
 * active while the request runs. Many dropdown labels are written as "id. text" so GetIdString can
 * recover the id, while bonus and present content lists show plain names that
 * getIdStringByCategoryType maps back to ids.
 */
namespace Assets.Scripts.Application
{
    using Assets.Scripts.Application.Dialog;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.GameMain;
    using Assets.Scripts.Application.GameMain.State;
    using Assets.Scripts.Application.Service;
    using Assets.Scripts.Application.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class DebugServiceController : MonoBehaviour
    {
        /// <summary>
        /// Activated by RequestRoutine for the span of a request coroutine and deactivated when it
        /// finishes.
        /// </summary>
        public GameObject mask;
        /// <summary>
        /// Its index picks the category: 1 to 5 choose a master table in setCategoryTypeList, and 0
        /// means no category, so AddBonusRoutine sends nothing.
        /// </summary>
        public Dropdown bonusType;
        /// <summary>
        /// Holds plain names or labels without ids, so the chosen entry is turned back into an id
        /// by matching its text against the master table.
        /// </summary>
        public Dropdown bonusContent;
        public InputField bonusId;
        public InputField bonusQuantity;
        public InputField bonusCardLevel;
        public InputField bonusSkillLevel;
        /// <summary>
        /// Same index scheme as bonusType, but drives presentContent and AddPresentRoutine.
        /// </summary>
        public Dropdown presentType;
        public Dropdown presentContent;
        public InputField presentId;
        public InputField presentQuantity;
        public InputField presentCardLevel;
        public InputField presentSkillLevel;
        public InputField coinQuantity;
        public InputField leafQuantity;
        public InputField friendPointQuantity;
        public InputField apQuantity;
        public InputField userExp;
        public InputField userLevel;
        /// <summary>
        /// After InitMemberUI runs, index 0 is the fixed first entry and later entries read "id.
        /// firstname lastname".
        /// </summary>
        public Dropdown memberList;
        public Dropdown newsList;
        /// <summary>
        /// Lists only backgrounds the user already owns, each as "id. label" after a fixed first
        /// entry.
        /// </summary>
        public Dropdown homeBackgroundList;
        public InputField dearpoint;
        public InputField addScore;
        public InputField allpresentQuantity;
        public Text tutorialUserStatusStr;
        public Button tutorialCompleteButton;
        public Button tutorialResetButton;
        /// <summary>
        /// Has no leading fixed entry, so option index equals position in
        /// MasterUtil.GetTutorialList.
        /// </summary>
        public Dropdown tutorialStepList;
        public Dropdown funcTutorialList;
        public InputField challengeID;
        public Dropdown challengeTypeList;
        public Dropdown timeMachineType;
        /// <summary>
        /// Prefilled with the current app time and sent as raw text, so any edit must keep whatever
        /// format the server accepts.
        /// </summary>
        public InputField timeMachineDate;

        /// <summary>
        /// InitMemberUI and InitTutorialUI return early while the master cache is uninitialized,
        /// which leaves those dropdowns as authored in the scene. The challenge and time-machine
        /// parts are filled in every case.
        /// </summary>
        public void Awake()
        {
            this.InitMemberUI();
            this.InitChallengeUI();
            this.InitTutorialUI();
            this.InitTimeMachineUI();
        }

        /// <summary>
        /// Builds the member dropdown from the Member master and the background dropdown from
        /// HomeBackground masters. The background entries are filtered to ids present in
        /// UserService.StoredData.home_background.
        /// </summary>
        private void InitMemberUI()
        {
            if (!Singleton<MasterCacher>.Instance.Initialized)
            {
                return;
            }
            // Clearing first keeps repeated calls from appending duplicate entries.
            this.memberList.ClearOptions();
            this.memberList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData("選択") });
            using (List<Quanonia.Member>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Member>().ToList<Quanonia.Member>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Quanonia.Member m = enumerator.Current;
                    this.memberList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1} {2}", m.id, m.firstname, m.lastname)) });
                }
            }
            this.homeBackgroundList.ClearOptions();
            this.homeBackgroundList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData("選択") });
            (from b in Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeBackground>()
                where UserService.StoredData.home_background.Any(delegate (Dorvatro.HomeBackground ub) {
                    return ub.home_background_id == b.id;
                })
                select b).ToObservable<Quanonia.HomeBackground>().Subscribe<Quanonia.HomeBackground>(delegate (Quanonia.HomeBackground b) {
                    this.homeBackgroundList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", b.id, b.label)) });
                    return;
            });
        }

        /// <summary>
        /// The number before each dot becomes the challenge type string that ChallengeResetRoutine
        /// sends. For example, "2. デイリー" yields "2".
        /// </summary>
        private void InitChallengeUI()
        {
            this.challengeTypeList.ClearOptions();
            this.challengeTypeList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData("選択") });
            this.challengeTypeList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", 1, "トータル")) });
            this.challengeTypeList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", 2, "デイリー")) });
            this.challengeTypeList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", 3, "期間限定")) });
            this.challengeTypeList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", 4, "ビギナー")) });
        }

        /// <summary>
        /// Rebuilds the tutorial status text, both buttons and both tutorial lists from current
        /// user state. UpdateTutorialRoutine and UpdateFuncTutorialRoutine call it again so the
        /// panel reflects the change.
        /// </summary>
        private void InitTutorialUI()
        {
            if (!Singleton<MasterCacher>.Instance.Initialized)
            {
                return;
            }
            this.tutorialUserStatusStr.text = UserService.User.status;
            // Complete is usable only while the user is in tutorial. Reset is usable unless the
            // stored step already equals the first tutorial's step.
            this.tutorialCompleteButton.interactable = UserService.IsInTutorial();
            this.tutorialResetButton.interactable = UserService.StoredData.user.tutorial != MasterUtil.GetFirstTutorial().step;
            // If no step equals the user's current step, the selection falls back to index 0.
            int optionIndex = 0;
            int currentStepIndex = 0;
            this.tutorialStepList.ClearOptions();
            // Tracks the position of the user's current step so the dropdown opens on it. With
            // steps 10, 20 and 30 and the user at 20, currentStepIndex ends as 1.
            foreach (Quanonia.Tutorial tutorial in MasterUtil.GetTutorialList())
            {
                this.tutorialStepList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1}", tutorial.step, tutorial.title)) });
                if (UserService.User.tutorial == tutorial.step)
                {
                    currentStepIndex = optionIndex;
                }
                optionIndex++;
            }
            this.tutorialStepList.value = currentStepIndex;
            this.funcTutorialList.ClearOptions();
            foreach (Quanonia.FuncTutorial functutorial in MasterUtil.GetFuncTutorialList())
            {
                // The completion mark is taken at build time, so it only updates when this method
                // runs again.
                string str = FuncTutorialService.IsComplete(functutorial.id) ? "【既】" : "【未】";
                this.funcTutorialList.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(string.Format("{0}. {1} {2}", functutorial.id, str, functutorial.title)) });
            }
        }

        private void InitTimeMachineUI()
        {
            // Uses AppTimeUtil.Now rather than the device clock, so the field shows the time the
            // app currently works with.
            this.timeMachineDate.text = AppTimeUtil.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Destroy is deferred by Unity to the end of the frame, so callers that close first can
        /// still run code after this call.
        /// </summary>
        public void OnClickClose()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Calls routine only after the master-cache check passes. Delegates that read master data,
        /// such as the tutorial handlers, are therefore evaluated only once the cache is known to
        /// be initialized. When the cache is not ready, it logs a warning, never starts the request
        /// and never touches the mask.
        /// </summary>
        private IEnumerator RequestRoutine(Routine routine)
        {
            if (!Singleton<MasterCacher>.Instance.Initialized)
            {
                Debug.LogWarning("Master is not initialized");
            }
            else
            {
                this.mask.gameObject.SetActive(true);
                // Waits until the nested request coroutine finishes before the mask is hidden.
                yield return routine();
                this.mask.gameObject.SetActive(false);
            }
        }

        public void OnClickUserReset()
        {
            base.StartCoroutine(this.UserReset());
        }

        /// <summary>
        /// Unlike the RequestRoutine handlers, it downloads the master data itself when needed
        /// instead of refusing. It also does not show the mask.
        /// </summary>
        private IEnumerator UserReset()
        {
            if (!Singleton<MasterCacher>.Instance.Initialized)
            {
                yield return Singleton<MasterCacher>.Instance.DownloadMaster(false, false);
            }
            yield return UserService.RequestGetUserReset();
        }

        public void OnClickAddCard()
        {
        }

        public void OnClickRecoverAP()
        {
            base.StartCoroutine(this.RequestRoutine(new Routine(DebugService.RequestGetApMax)));
        }

        /// <summary>
        /// Starts the clear-all request and the user reload as two separate coroutines, so they run
        /// side by side rather than one after the other.
        /// </summary>
        public void OnClickAllClear()
        {
            base.StartCoroutine(this.RequestRoutine(new Routine(DebugService.RequestGetClearAllStage)));
            base.StartCoroutine(this.RequestRoutine(new Routine(UserService.RequestGetUserLoad)));
        }

        public void OnClickAddBonus()
        {
            base.StartCoroutine(this.RequestRoutine(AddBonusRoutine));
        }

        public void OnClickAddPresent()
        {
            base.StartCoroutine(this.RequestRoutine(AddPresentRoutine));
        }

        public void OnClickAddCoin()
        {
            base.StartCoroutine(this.RequestRoutine(AddCoinroutine));
        }

        public void OnClickAddLeaf()
        {
            base.StartCoroutine(this.RequestRoutine(AddLeafRoutine));
        }

        public void OnClickAddFrendPoint()
        {
            base.StartCoroutine(this.RequestRoutine(AddFriendPointRoutine));
        }

        public void OnclickModifyAp()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyApRoutine));
        }

        public void OnclickModifyUserExp()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyUserExpRoutine));
        }

        public void OnclickModifyUserLevel()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyUserLevelRoutine));
        }

        public void OnClickModifyOshimen()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyUserOshimenRoutine));
        }

        public void OnClickModifyHomeBackground()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyUserHomeBackgroundRoutine));
        }

        public void OnClickModifyDearpoint()
        {
            base.StartCoroutine(this.RequestRoutine(ModifyDearpoint));
        }

        public void OnClickAddAllHomeBackground()
        {
            base.StartCoroutine(this.RequestRoutine(AddAllHomebackgroundRoutine));
        }

        /// <summary>
        /// Rebuilds presentContent whenever the category changes. The content dropdown always
        /// matches the current presentType value.
        /// </summary>
        public void OnChangePresentType()
        {
            this.setCategoryTypeList(this.presentType.value, this.presentContent);
        }

        public void OnChangeBonusType()
        {
            this.setCategoryTypeList(this.bonusType.value, this.bonusContent);
        }

        public void OnClicChallengeReset()
        {
            base.StartCoroutine(this.RequestRoutine(ChallengeResetRoutine));
        }

        public void OnClicChallengeResetAll()
        {
            base.StartCoroutine(this.RequestRoutine(ChallengeResetAllRoutine));
        }

        /// <summary>
        /// Fills content with display text from the master table chosen by type. An index of 0 or
        /// anything above 5 leaves the list empty after clearing. Promotions are shown by id and
        /// the other tables by name or label, and getIdStringByCategoryType must match by the same
        /// text.
        /// </summary>
        private void setCategoryTypeList(int type, Dropdown content)
        {
            content.ClearOptions();
            switch (type)
            {
                case 1:
                    using (List<Quanonia.Item>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Item>().ToList<Quanonia.Item>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.Item i = enumerator.Current;
                            content.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(i.name) });
                        }
                        break;
                    }
                case 2:
                    using (List<Quanonia.Card>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Card>().ToList<Quanonia.Card>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.Card c = enumerator.Current;
                            content.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(c.name) });
                        }
                        break;
                    }
                case 3:
                    using (List<Quanonia.Promotion>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Promotion>().ToList<Quanonia.Promotion>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.Promotion p = enumerator.Current;
                            content.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(p.id.ToString()) });
                        }
                        break;
                    }
                case 4:
                    using (List<Quanonia.HomeBackground>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeBackground>().ToList<Quanonia.HomeBackground>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.HomeBackground background = enumerator.Current;
                            // Backgrounds whose is_default equals 1 are left out of the list.
                            if (1L != background.is_default)
                            {
                                content.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(background.label) });
                            }
                        }
                        break;
                    }
                case 5:
                    using (List<Quanonia.HomeMemberPicture>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeMemberPicture>().ToList<Quanonia.HomeMemberPicture>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Quanonia.HomeMemberPicture p = enumerator.Current;
                            // A picture with target_type 1 is skipped when its member id has no
                            // Member master. It is also skipped when it is the picture that member
                            // already has as home_member_picture_id. Pictures with any other
                            // target type are always listed.
                            if (p.target_type == 1L)
                            {
                                Quanonia.Member m = this.getMemberByID(p.target_id);
                                if ((m == null) || (m.home_member_picture_id == p.id))
                                {
                                    continue;
                                }
                            }
                            content.AddOptions(new List<Dropdown.OptionData> { new Dropdown.OptionData(p.label) });
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Linear search over the Member master that returns the first member with the given id, or
        /// null when none matches.
        /// </summary>
        private Quanonia.Member getMemberByID(long mid)
        {
            using (List<Quanonia.Member>.Enumerator enumerator = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Member>().ToList<Quanonia.Member>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Quanonia.Member m = enumerator.Current;
                    if (m.id == mid)
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// int.Parse throws on empty or non-numeric text, so the score field must hold a whole
        /// number before pressing.
        /// </summary>
        public void OnClickAddScore()
        {
            if (GameMainManager.GetInstance() == null)
            {
                // Closes the panel before showing the error dialog, so the dialog is not left with
                // the debug panel still open.
                this.OnClickClose();
                DialogManager.CreateOkDialog("Dialog/LabelDebugPuzzleErrorTitle", "Dialog/LabelDebugPuzzleErrorMessagegs", "Dialog/LabelOkButton", null, true, InteractableMask.Default);
                return;
            }
            GameMainManager.GetInstance().StageManager.AddScore(int.Parse(this.addScore.text));
        }

        /// <summary>
        /// Adds a fixed 1000000 score and forces the game's root state into
        /// GameMainRoundClearState. Without a running GameMainManager, it only shows an error
        /// dialog after closing.
        /// </summary>
        public void OnClickRoundClear()
        {
            this.OnClickClose();
            if (GameMainManager.GetInstance() != null)
            {
                GameMainManager.GetInstance().StageManager.AddScore(1000000);
                GameMainManager.GetInstance().RootState.ChangeSubState<GameMainRoundClearState>(null);
            }
            else
            {
                DialogManager.CreateOkDialog("Dialog/LabelDebugPuzzleErrorTitle", "Dialog/LabelDebugPuzzleErrorMessage", "Dialog/LabelOkButton", null, true, InteractableMask.Default);
            }
        }

        public void OnClickStageClear()
        {
            this.OnClickClose();
            if (GameMainManager.GetInstance() != null)
            {
                GameMainManager.GetInstance().StageManager.AddScore(1000000);
                // Moves the round index to the last puzzle before entering the clear state. With 3
                // puzzles, RoundIndex becomes 2.
                GameMainManager.GetInstance().StageManager.GameProgress.RoundIndex = GameMainManager.GetInstance().StageManager.PuzzleList.Count - 1;
                GameMainManager.GetInstance().RootState.ChangeSubState<GameMainRoundClearState>(null);
            }
            else
            {
                DialogManager.CreateOkDialog("Dialog/LabelDebugPuzzleErrorTitle", "Dialog/LabelDebugPuzzleErrorMessage", "Dialog/LabelOkButton", null, true, InteractableMask.Default);
            }
        }

        public void OnclickAllPresent()
        {
            base.StartCoroutine(this.RequestRoutine(AllPresentRoutine));
        }

        /// <summary>
        /// The last tutorial step is looked up inside the delegate, so it is read only after
        /// RequestRoutine's cache check.
        /// </summary>
        public void OnClickTutorialComplete()
        {
            base.StartCoroutine(this.RequestRoutine(delegate {
                return UpdateTutorialRoutine(MasterUtil.GetLastTutorial().step);
            }));
        }

        public void OnClickTutorialReset()
        {
            base.StartCoroutine(this.RequestRoutine(delegate {
                return UpdateTutorialRoutine(MasterUtil.GetFirstTutorial().step);
            }));
        }

        /// <summary>
        /// Reads the step number from the selected "step. title" label. Text without a leading
        /// number fails TryParse, and then no request is made.
        /// </summary>
        public void OnClickTutorialUpdate()
        {
            if (this.tutorialStepList.options.Count != 0)
            {
                Dropdown.OptionData data = this.tutorialStepList.options[this.tutorialStepList.value];
                long num;
                // GetIdString with "\..*" removes everything from the first dot onward, so "20.
                // Title" becomes "20".
                if (long.TryParse(this.GetIdString(data.text, @"\..*", string.Empty), out num))
                {
                    base.StartCoroutine(this.RequestRoutine(delegate {
                        return this.UpdateTutorialRoutine(num);
                    }));
                }
            }
        }

        public void OnClikcFuncTutorialCompleteAll()
        {
            base.StartCoroutine(this.RequestRoutine(delegate {
                // Sends every func tutorial id in one request, marking all as read. The reset
                // handler below sends the same list with false.
                return UpdateFuncTutorialRoutine((from m in MasterUtil.GetFuncTutorialList() select m.id).ToArray<long>(), true);
            }));
        }

        public void OnClikcFuncTutorialResetAll()
        {
            base.StartCoroutine(this.RequestRoutine(delegate {
                return UpdateFuncTutorialRoutine((from m in MasterUtil.GetFuncTutorialList() select m.id).ToArray<long>(), false);
            }));
        }

        /// <summary>
        /// Toggles one func tutorial: a completed one is sent with isRead false and an incomplete
        /// one with true. It starts UpdateFuncTutorialRoutine directly, so there is no master-cache
        /// check and no mask.
        /// </summary>
        public void OnClikcFuncTutorialUpdate()
        {
            if (this.funcTutorialList.options.Count != 0)
            {
                string idString = this.GetIdString(this.funcTutorialList.options[this.funcTutorialList.value].text, @"\..*", string.Empty);
                long id;
                if (long.TryParse(idString, out id))
                {
                    long[] ids = new long[] { id };
                    bool isRead = !FuncTutorialService.IsComplete(id);
                    base.StartCoroutine(this.UpdateFuncTutorialRoutine(ids, isRead));
                }
            }
        }

        public void OnClickSetDateTime()
        {
            base.StartCoroutine(this.RequestRoutine(delegate {
                // Sends the date text as typed together with the timeMachineType index, and the
                // server decides how to apply them.
                return DebugService.RequestSetDateTime(this.timeMachineDate.text, this.timeMachineType.value);
            }));
        }

        /// <summary>
        /// Sends a bonus-kind request (first argument 1) for the chosen category and content. Empty
        /// quantity defaults to 1, card level to 1 and skill level to 0. long.Parse and int.Parse
        /// throw on text that is not a number, which ends the coroutine before the request.
        /// </summary>
        private IEnumerator AddBonusRoutine()
        {
            if (this.bonusType.value != 0)
            {
                // The id comes from matching the selected display text back to its master row. A
                // category whose content list is empty has no valid selected option to read.
                long id = long.Parse(this.getIdStringByCategoryType(this.bonusType.value, this.bonusContent));
                yield return base.StartCoroutine(DebugService.RequestPostAddBonus(1, this.getBonusTypeBycategoryType(this.bonusType.value), id, (!string.IsNullOrEmpty(this.bonusQuantity.text)) ? int.Parse(this.bonusQuantity.text) : 1, int.Parse((!string.IsNullOrEmpty(this.bonusCardLevel.text)) ? this.bonusCardLevel.text : "1"), int.Parse((!string.IsNullOrEmpty(this.bonusSkillLevel.text)) ? this.bonusSkillLevel.text : "0"), 0, 0, 0, 0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Same as AddBonusRoutine but sends the present kind (first argument 2), and an empty
        /// skill level defaults to 1 instead of 0.
        /// </summary>
        private IEnumerator AddPresentRoutine()
        {
            if (this.presentType.value != 0)
            {
                long id = long.Parse(this.getIdStringByCategoryType(this.presentType.value, this.presentContent));
                yield return base.StartCoroutine(DebugService.RequestPostAddBonus(2, this.getBonusTypeBycategoryType(this.presentType.value), id, (!string.IsNullOrEmpty(this.presentQuantity.text)) ? int.Parse(this.presentQuantity.text) : 1, int.Parse((!string.IsNullOrEmpty(this.presentCardLevel.text)) ? this.presentCardLevel.text : "1"), int.Parse((!string.IsNullOrEmpty(this.presentSkillLevel.text)) ? this.presentSkillLevel.text : "1"), 0, 0, 0, 0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Maps the dropdown category to the type code the bonus request expects: 1, 2 and 3 pass
        /// through, 4 becomes 6, 5 becomes 7, and anything else becomes 0.
        /// </summary>
        private int getBonusTypeBycategoryType(int category)
        {
            switch (category)
            {
                case 1:
                    return 1;

                case 2:
                    return 2;

                case 3:
                    return 3;

                case 4:
                    return 6;

                case 5:
                    return 7;
            }
            return 0;
        }

        /// <summary>
        /// Reverses setCategoryTypeList by finding the master row whose name, label or id text
        /// equals the selected option text. The result depends on that text picking out the
        /// intended row, and an unknown type returns an empty string.
        /// </summary>
        private string getIdStringByCategoryType(int type, Dropdown content)
        {
            string str = string.Empty;
            switch (type)
            {
                case 1:
                    str = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Item>().Find(arg => arg.name == content.options[content.value].text).id.ToString();
                    break;

                case 2:
                    str = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Card>().Find(arg => arg.name == content.options[content.value].text).id.ToString();
                    break;

                case 3:
                    str = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Promotion>().Find(arg => arg.id.ToString() == content.options[content.value].text).id.ToString();
                    break;

                case 4:
                    str = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeBackground>().Find(arg => arg.label == content.options[content.value].text).id.ToString();
                    break;

                case 5:
                    str = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeMemberPicture>().Find(arg => arg.label == content.options[content.value].text).id.ToString();
                    break;
            }
            return str;
        }

        /// <summary>
        /// Runs only when the field parses as an int. The category, type and id arguments are
        /// fixed, so only the quantity comes from the user.
        /// </summary>
        private IEnumerator AddCoinroutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.coinQuantity.text) && int.TryParse(this.coinQuantity.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostAddBonus(1, 3, 5000001L, num, 1, 1, 0, 0, 0, 0, 0, 0, 0));
            }
        }

        private IEnumerator AddLeafRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.leafQuantity.text) && int.TryParse(this.leafQuantity.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostAddBonus(1, 1, 10001L, num, 1, 1, 0, 0, 0, 0, 0, 0, 0));
            }
        }

        private IEnumerator AddFriendPointRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.friendPointQuantity.text) && int.TryParse(this.friendPointQuantity.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostAddBonus(1, 1, 10003L, num, 1, 1, 0, 0, 0, 0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Sends the parsed value as the new AP. Empty or non-numeric input sends nothing.
        /// </summary>
        private IEnumerator ModifyApRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.apQuantity.text) && int.TryParse(this.apQuantity.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostModifyAp(num));
            }
        }

        private IEnumerator ModifyUserExpRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.userExp.text) && int.TryParse(this.userExp.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostModifyUserExp(num));
            }
        }

        private IEnumerator ModifyUserLevelRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.userLevel.text) && int.TryParse(this.userLevel.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostModifyUserLevel(num));
            }
        }

        /// <summary>
        /// Recovers the member id from the "id. name" label and confirms it exists in the Member
        /// master. The fixed first entry has no dot-prefixed id, so its text matches no member and
        /// nothing is sent.
        /// </summary>
        private IEnumerator ModifyUserOshimenRoutine()
        {
            string idString = this.GetIdString(this.memberList.options[this.memberList.value].text, @"\..*", string.Empty);
            Quanonia.Member master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Member>().Find(arg => arg.id.ToString() == idString);
            if (master != null)
            {
                yield return base.StartCoroutine(DebugService.RequestPostUserOshimen(master.id));
            }
        }

        /// <summary>
        /// Same id recovery as the member routine, applied to the owned-background list. Selecting
        /// the first fixed entry sends no request.
        /// </summary>
        private IEnumerator ModifyUserHomeBackgroundRoutine()
        {
            string idString = this.GetIdString(this.homeBackgroundList.options[this.homeBackgroundList.value].text, @"\..*", string.Empty);
            Quanonia.HomeBackground master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeBackground>().Find(arg => arg.id.ToString() == idString);
            if (master != null)
            {
                yield return base.StartCoroutine(DebugService.RequestPostUserHomeBackground(master.id));
            }
        }

        private IEnumerator ModifyDearpoint()
        {
            int num;
            if (!string.IsNullOrEmpty(this.dearpoint.text) && int.TryParse(this.dearpoint.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostModifyDearpoint(num));
            }
        }

        private IEnumerator AddAllHomebackgroundRoutine()
        {
            yield return base.StartCoroutine(DebugService.RequestPostAddAllHomeBackground());
        }

        /// <summary>
        /// Sends the parsed count only when the field holds a valid int.
        /// </summary>
        private IEnumerator AllPresentRoutine()
        {
            int num;
            if (!string.IsNullOrEmpty(this.allpresentQuantity.text) && int.TryParse(this.allpresentQuantity.text, out num))
            {
                yield return base.StartCoroutine(DebugService.RequestPostAllPresent(num));
            }
        }

        /// <summary>
        /// Refreshes the tutorial UI only after the request coroutine has finished, so the buttons
        /// and selected step reflect the server's answer.
        /// </summary>
        private IEnumerator UpdateTutorialRoutine(long step)
        {
            yield return DebugService.RequestPostUpdateTutorial(step);
            this.InitTutorialUI();
        }

        private IEnumerator UpdateFuncTutorialRoutine(long[] ids, bool isRead)
        {
            yield return DebugService.RequestPostUpdateFuncTutorial(ids, isRead);
            this.InitTutorialUI();
        }

        /// <summary>
        /// An empty ID field is sent as "0", and leaving the type on the first entry (index 0)
        /// sends type "0". Clearing both fields therefore sends the same arguments as
        /// ChallengeResetAllRoutine.
        /// </summary>
        private IEnumerator ChallengeResetRoutine()
        {
            string challengeid = string.IsNullOrEmpty(this.challengeID.text) ? "0" : this.challengeID.text;
            string challengeType = "0";
            if (this.challengeTypeList.value > 0)
            {
                challengeType = this.GetIdString(this.challengeTypeList.options[this.challengeTypeList.value].text, @"\..*", string.Empty);
            }
            yield return DebugService.RequestPostChallengeReset(challengeid, challengeType);
        }

        private IEnumerator ChallengeResetAllRoutine()
        {
            yield return DebugService.RequestPostChallengeReset("0", "0");
        }

        /// <summary>
        /// Regex replace over the whole text. With pattern "\..*" and an empty replacement, "12.
        /// Name" becomes "12", while text with no dot comes back unchanged.
        /// </summary>
        private string GetIdString(string text, string pattern, string replacement)
        {
            Regex regex = new Regex(pattern);
            return regex.Replace(text, replacement);
        }

        /// <summary>
        /// A parameterless factory for the request coroutine, so RequestRoutine can delay creating
        /// it until after its checks.
        /// </summary>
        private delegate IEnumerator Routine();
    }
}

/*
 * Age check dialog with two panels, one for input and one for confirmation. The entered text is
 * validated as a year and month before the confirmation panel shows it split into year and month.
 * Registering parses the text again and pushes the date to subscribers of ObserveBirthDateSet,
 * then closes the dialog. The optional close action runs only after the closing animation has
 * finished.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.UI;
using I2.Loc;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Assets.Scripts.Application.Dialog
{
    public class AgeVerificationDialog : DialogBase
    {
        [SerializeField] private GameObject inputAgeObj;
        [SerializeField] private GameObject confirmAgeObj;
        [SerializeField] private UIButton termButton;
        [SerializeField] private UIButton goConfirmButton;
        [SerializeField] private Text textBirth;
        [SerializeField] private Text textConfirmBirth;
        [SerializeField] private UIButton backToInputButton;
        [SerializeField] private UIButton regAgeButton;

        /// <summary>
        /// Localization term for the confirm panel; it is formatted with the year as {0} and the
        /// month as {1}.
        /// </summary>
        private const string BirthdayConfirmFormatStr = "Dialog/LabelAgeVerificationBirthAttentionFormat";

        private const string InvalidBirthDefaultFormat = "Dialog/LabelAgeVerificationInvalidBirth";

        /// <summary>
        /// Birth input must be exactly six digits, year then month; its length also sets the length
        /// checks and the regex in IsValidateBirthday.
        /// </summary>
        private const string StrToBirthdayFormat = "yyyyMM";

        /// <summary>
        /// Oldest accepted birth month, in years before now. Example: a month 201 years back fails
        /// the past-date check.
        /// </summary>
        private const int MaxPastBirthYear = 200;

        private UnityAction onCloseAction;
        /// <summary>
        /// Emits the parsed birth month to whoever subscribes through ObserveBirthDateSet; nothing
        /// is emitted if parsing fails.
        /// </summary>
        private readonly Subject<DateTime> onBirthDateSet = new Subject<DateTime>();

        /// <summary>
        /// Adds the button listeners rather than replacing them, so it is meant to run once per
        /// dialog instance. It starts on the input panel with the confirm panel hidden.
        /// </summary>
        public void InitializeAgeVerificationDialog(UnityAction CloseAction = null)
        {
            Initialize();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
            inputAgeObj.SetActive(true);
            confirmAgeObj.SetActive(false);
            termButton.onClick.AddListener(OnClickTerm);
            goConfirmButton.onClick.AddListener(OnClickGoConfirm);
            backToInputButton.onClick.AddListener(OnClickBackToINput);
            regAgeButton.onClick.AddListener(OnClickRegAge);
            onCloseAction = CloseAction;
        }

        private void OnClickTerm()
        {
            DialogManager.CreateTermOfServiceDialog();
        }

        private void OnClickGoConfirm()
        {
            var birthdayIsValid = IsValidateBirthday();
            if (!birthdayIsValid)
            {
                return;
            }
            inputAgeObj.SetActive(false);
            confirmAgeObj.SetActive(true);
            
            // Validation has already guaranteed six digits. Example: "199004" gives "1990" and
            // "04", and the fallback format shows "1990-04".
            var birthday = textBirth.text;
            string dateConfirmFormat;
            if (!LocalizationManager.TryGetTermTranslation(BirthdayConfirmFormatStr, out dateConfirmFormat))
            {
                dateConfirmFormat = "{0}-{1}";
            }
            textConfirmBirth.text = string.Format(dateConfirmFormat, birthday.Substring(0, 4), birthday.Substring(4, 2));
        }

        private void OnClickBackToINput()
        {
            inputAgeObj.SetActive(true);
            confirmAgeObj.SetActive(false);
        }

        private void OnClickRegAge()
        {
            // The mask also covers any work that subscribers do synchronously inside OnNext.
            SharedInteractableMask.MaskOn(InteractableMask.Connecting);
            DateTime birthday;
            // The parse gives day 1 of the month. If it fails, nothing is emitted, but the dialog
            // still closes below.
            if (DateTime.TryParseExact(textBirth.text, StrToBirthdayFormat, null, DateTimeStyles.None, out birthday))
            {
                onBirthDateSet.OnNext(birthday);
            }
            SharedInteractableMask.MaskOff(InteractableMask.Connecting);
            ReqEndDialog();
        }

        /// <summary>
        /// Checks run from cheapest to strictest, and the first failure shows its own error and
        /// returns false. Example: "19904" is too short, "19901a" fails the digit regex, and
        /// "199013" passes the regex but fails the parse because there is no month 13.
        /// </summary>
        private bool IsValidateBirthday()
        {
            var birthday = textBirth.text;
            if (birthday.Length < StrToBirthdayFormat.Length)
            {
                ShowErrorDialog("Dialog/LabelAgeVerificationInvalidBirthLess");
                return false;
            }
            if (birthday.Length > StrToBirthdayFormat.Length)
            {
                ShowErrorDialog("Dialog/LabelAgeVerificationInvalidBirthOver");
                return false;
            }
            //3. Validate Birthday Text Format
            if (!Regex.IsMatch(birthday, @"^\d{" + StrToBirthdayFormat.Length + "}$"))
            {
                ShowErrorDialog(InvalidBirthDefaultFormat);
                return false;
            }
            //4. Validate BirthDay Date with Expected Date Format;
            DateTime result;
            if (!DateTime.TryParseExact(birthday, StrToBirthdayFormat, null, DateTimeStyles.None, out result))
            {
                ShowErrorDialog(InvalidBirthDefaultFormat);
                return false;
            }
            //5. Validate Date is not Future Date
            if (result > AppTimeUtil.Now)
            {
                ShowErrorDialog("Dialog/LabelAgeVerificationInvalidBirthFuture");
                return false;
            }
            //6. Validate Date is not Older than 
            if (result.AddYears(MaxPastBirthYear) < AppTimeUtil.Now)
            {
                ShowErrorDialog("Dialog/LabelAgeVerificationInvalidBirthPast");
                return false;
            }
            return true;
        }

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
        }

        private void ShowErrorDialog(string message = "Dialog/LabelAgeVerificationInvalidBirth")
        {
            var dialog = DialogManager.CreateOkDialog("Dialog/LabelAgeVerificationErrorTitle", message, "Dialog/LabelOkButton");
            // Sends back-key handling to the error dialog, so the back key closes that dialog
            // before this one.
            BackKeyEvent.AsInterface().RedirectTo(dialog);
        }

        public override void EndAnimationCallBack()
        {
            base.EndAnimationCallBack();
            // The close callback is deferred to the end of the closing animation, not the moment
            // the dialog is asked to close.
            if (onCloseAction != null) onCloseAction();
        }

        public System.IObservable<DateTime> ObserveBirthDateSet()
        {
            return onBirthDateSet;
        }
    }
}

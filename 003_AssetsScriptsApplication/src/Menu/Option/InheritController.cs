/*
 * Wires the account-transfer button to InheritWindow and handles the two events the window raises.
 * Pressing the button restores the locally saved mail address into the window, puts it in the
 * Input state and requests the beginner challenge check. A take-over click sends the entered
 * address to IInheritCodeService and masks header and footer until the success or error callback
 * runs. Success shows the Result state and saves the address locally, and an error shows the
 * Caution state. A paste click builds a mailto link from localized headings plus the window's
 * current address and code. The window is initialized first, before any of these subscriptions are
 * made.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Sollevik;

namespace Assets.Scripts.Application.Menu.Option
{
    /// <summary>
    /// 引継ぎコントローラ
    /// </summary>
    public class InheritController : ControllerBase
    {
        /// <summary>
        /// Localization keys resolved through ScriptLocalization.Get: the first three build the
        /// mail subject and body, and the last two supply the caution text.
        /// </summary>
        private static readonly string LabelInheritMailTitle = "Menu/LabelInheritMailTitle";
        private static readonly string LabelOutputAddress = "Menu/LabelOutputAddress";
        private static readonly string LabelOpuputInheritCode = "Menu/LabelOutputInheritCode";
        private static readonly string LabelTakeOverAddressCaution = "Menu/LabelTakeOverAddressCaution";
        private static readonly string LabelTakeOverUnknownCaution = "Menu/LabelTakeOverUnknownCaution";
        [SerializeField] private InheritWindow window = default;  

        /// <summary>
        /// ボタン
        /// </summary>
        [SerializeField]
        private UIButton button;

        protected override void OnInitailize()
        {
            // 初期化
            this.window.Initialize();

            //  ボタン押したらウィンドウ出す
            button.OnClickAsObservable().Subscribe(_ =>
            {
                // ログイン時に保持した（ローカルに保存もしている）アドレスを復元して表示する必要がある
                this.window.MailAddress = Singleton<LocalSaveData>.Instance.GetSaveData(LocalSaveData.KeyInheritMailAddress, default(string)) ?? string.Empty;
                // MailAddress is set before SetState, and this is the first set after Hide, so the
                // restored address becomes the window's origin. The take-over button therefore
                // stays disabled while the field still holds it.
                this.window.SetState(InheritWindow.State.Input);

                //  チャレンジ達成チェック
                ChallengeService.CheckAndRequestClearBeginner(ChallengeService.BeginnerChallengeTitle.ShowTransferAccount)
                .AddTo(this);

            }).AddTo(this);


            // 相談するが押されたらエラーか送信結果か出す
            this.window.ObserveTakeOverClicked()
                .Subscribe(_ =>
                {
                    var mail = this.window.MailAddress;
                    // 入力が空なら警告を出して終了
                    if (mail == string.Empty)
                    {
                        // メールアドレスは正しくありません
                        this.window.CautionText = ScriptLocalization.Get(LabelTakeOverAddressCaution);
                        this.window.SetState(InheritWindow.State.Caution);
                        return;
                    }

                    // Blocks header and footer input while the request is in flight; both
                    // callbacks below turn the mask off again.
                    SharedInteractableMask.MaskOn(InteractableMask.HeaderAndFooter);

                    IInheritCodeService inheritCodeService = Sollevik.Service.GetService<IInheritCodeService>();
                    inheritCodeService.CreateWithPassword(mail, (code) =>
                    {
                        // Setting MailAddress again also copies the address into the result label;
                        // the origin keeps the value taken when the window opened.
                        this.window.MailAddress = mail;
                        this.window.ResultInheritCode = code.Code;
                        this.window.SetState(InheritWindow.State.Result);

                        // メールアドレスをローカルに保持
                        Singleton<LocalSaveData>.Instance.SetSaveData(LocalSaveData.KeyInheritMailAddress, mail);
                        Singleton<LocalSaveData>.Instance.SaveLocalSaveData();

                        // 通信終了
                        SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);
                    }, (err) =>
                    {
                        // Error code 10610 gets the address caution text; any other error gets the
                        // generic caution.
                        if (err.Code == 10610)
                        {
                            // エラーコード10610対応
                            this.window.CautionText = ScriptLocalization.Get(LabelTakeOverAddressCaution);
                        }
                        else
                        {
                            this.window.CautionText = ScriptLocalization.Get(LabelTakeOverUnknownCaution);
                        }                        
                        this.window.SetState(InheritWindow.State.Caution);
                        SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);
                    });
                });


            // ペーストされるがタッチされたら遷移
            this.window.ObserveTakeOverPasteClicked()
                .Subscribe(_ =>
                {
                    // The null fallbacks matter most for subject, which goes straight to
                    // Uri.EscapeDataString, and that method throws on null.
                    string subject = ScriptLocalization.Get(LabelInheritMailTitle) ?? string.Empty;
                    string addressHead = ScriptLocalization.Get(LabelOutputAddress) ?? string.Empty;
                    string codeHead = ScriptLocalization.Get(LabelOpuputInheritCode) ?? string.Empty;
                    // Example: headings "A:" and "B:", address a@b and code X1 give the body
                    // "A:a@b\nB:X1". Subject and body are escaped separately so spaces, ampersands
                    // and the newline survive in the mailto query, which has no recipient.
                    string body = addressHead + this.window.MailAddress + "\n" + codeHead + this.window.ResultInheritCode;
                    UnityEngine.Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));
                });

        }
    }
}

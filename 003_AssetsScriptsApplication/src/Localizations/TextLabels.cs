/*
 * Holds shared TextLabel instances for the terms screen texts, each built once from a key under
 * Terms/. The hardware-requirement and payment-method texts come in separate iOS, Android and
 * Windows fields, and nothing here chooses between them by platform.
 */
using Assets.Scripts.Application.Menu.OptionMenu;

namespace Assets.Scripts.Application.Localizations
{
    /// <summary>
    /// The strings passed to TextLabel are localization keys, not display text, so each must match
    /// an entry in the localization data; the static readonly fields are created on first use of
    /// the class and shared by every caller.
    /// </summary>
    public static class TextLabels
    {
        /// <summary>
        /// 特定商取引法ボタン説明文
        /// </summary>
        public static readonly TextLabel LabelSpecifiedCommercialTransactionsBody = new TextLabel(
            "Terms/LabelSpecifiedCommercialTransactionsBody"
        );

        /// <summary>
        /// こちらの動作環境はこちらボタン説明文(iOS)
        /// </summary>
        public static readonly TextLabel LabelHardwareRequirementsIos = new TextLabel(
            "Terms/LabelHardwareRequirementsIos"
        );

        /// <summary>
        /// こちらの動作環境はこちらボタン説明文(android)
        /// </summary>
        public static readonly TextLabel LabelHardwareRequirementsAndroid = new TextLabel(
            "Terms/LabelHardwareRequirementsAndroid"
        );

        /// <summary>
        /// こちらの動作環境はこちらボタン説明文(Windows)
        /// </summary>
        public static readonly TextLabel LabelHardwareRequirementsWindows = new TextLabel(
            "Terms/LabelHardwareRequirementsWindows"
        );

        /// <summary>
        /// お支払方法はAppStoreポリシーに準じますボタン説明文（iOS）
        /// </summary>
        public static readonly TextLabel LabelPaymentMethodIos = new TextLabel(
            "Terms/LabelPaymentMethodIos"
        );

        /// <summary>
        /// お支払方法はGooglePlayポリシーに準じますボタン説明文（android）
        /// </summary>
        public static readonly TextLabel LabelPaymentMethodAndroid = new TextLabel(
            "Terms/LabelPaymentMethodAndroid"
        );

        /// <summary>
        /// お支払方法はwindowsポリシーに準じますボタン説明文（Windows）
        /// </summary>
        public static readonly TextLabel LabelPaymentMethodWindows = new TextLabel(
            "Terms/LabelPaymentMethodWindows"
        );
    }
}

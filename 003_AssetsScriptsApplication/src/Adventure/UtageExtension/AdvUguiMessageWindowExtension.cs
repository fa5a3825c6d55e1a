/*
 * Adds a separate speaker-name label to the message window, with three text slots for member,
 * player and narration names. CurrentNameType chooses which slot is used. Whenever the window text
 * changes, the base handling runs first, all three labels are blanked, and only the chosen label
 * gets the name. The name is translated through the localization manager when a matching term
 * exists and used as is otherwise. Clear and ClearName use the same blanking, so no label keeps a
 * stale name.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.UtageExtension
{
    /// <summary>
    /// 名前部分を日本語ではない言語に切り替えたりする為の拡張
    /// </summary>
    public class AdvUguiMessageWindowExtension : AdvUguiMessageWindow
    {
        [SerializeField]
        private Text memberNameText;

        [SerializeField]
        private Text playerNameText;

        [SerializeField]
        private Text narrationNameText;

        /// <summary>
        /// Read during each OnTextChanged, so it must be set before the text changes for the new
        /// name to land in the right slot.
        /// </summary>
        [SerializeField]
        private NameType currentNameType;

        public NameType CurrentNameType
        {
            get
            {
                return this.currentNameType;
            }

            set
            {
                this.currentNameType = value;
            }
        }

        private Text CurrentNameText
        {
            get
            {
                switch (this.CurrentNameType)
                {
                    case NameType.Member:
                        return this.memberNameText;
                    case NameType.Player:
                        return this.playerNameText;
                    case NameType.Narration:
                    // Narration and any value outside the enum both fall back to the narration
                    // label.
                    default:
                        return this.narrationNameText;
                }
            }
        }

        /// <summary>
        /// ルビ演出中など（？）に一行表示→二行表示に切り替わらない現象を回避
        /// </summary>
        public void ClearName()
        {
            // Blanks the name labels without running the base Clear.
            this.ClearImpl();
        }

        /// <summary>
        /// DXの処理に名前の変更を足した
        /// </summary>
        public override void OnTextChanged(AdvMessageWindow window)
        {
            base.OnTextChanged(window);

            //拡張
            this.ClearImpl();

            Text textComponent = this.CurrentNameText;

            // If the chosen slot is unassigned, the name is shown nowhere.
            if (textComponent)
            {
                textComponent.text = string.Empty;

                string translatedText;

                // The raw speaker name is used as the localization term key. When no translation
                // is found, the name is shown unchanged.
                if (!LocalizationManager.TryGetTermTranslation(window.NameText, out translatedText))
                {
                    translatedText = window.NameText;
                }

                textComponent.text = translatedText;
            }
        }

        /// <summary>
        /// DXの処理に名前の変更を足した
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            this.ClearImpl();
        }

        private void ClearImpl()
        {
            // Each slot is checked for null, so any of the three may be left unassigned.
            if (this.memberNameText != null)
            {
                this.memberNameText.text = string.Empty;
            }

            if (this.playerNameText != null)
            {
                this.playerNameText.text = string.Empty;
            }

            if (this.narrationNameText != null)
            {
                this.narrationNameText.text = string.Empty;
            }
        }

        public enum NameType
        {
            Member = 0,
            Player = 1,
            Narration = 2,
        }
    }
}

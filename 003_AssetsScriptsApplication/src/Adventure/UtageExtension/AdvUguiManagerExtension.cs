/*
 * Keeps the adventure message window switched on as far as the base UI manager can tell, while a
 * separate flag controls what the player actually sees. Setting IsShowingMessageWindowEx sets the
 * window root's alpha, and setting it to false also clears the message window manager, so a hidden
 * window keeps no old text. The overridden IsShowingMessageWindow always returns true and ignores
 * writes, so the base class cannot turn the window off. Because of that, Update in the Default
 * status refreshes the page text every frame. SetShowingMessageWindowImmediate applies the same
 * flag, then tells the fade controller to jump straight to its target.
 */
using Assets.Scripts.Application.Adventure.UI;
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.UtageExtension
{
    /// <summary>
    /// 非表示にした状態のメッセージウィンドウをクリアする為の拡張
    /// </summary>
    public class AdvUguiManagerExtension : AdvUguiManager
    {
        /// <summary>
        /// Serialized backing value for the visible flag. Editing it in the inspector changes the
        /// field directly without running the setter, so no alpha change or clear happens.
        /// </summary>
        [SerializeField]
        private bool isShowingMessageWindowEx;

        [SerializeField]
        private AlphaFadeController messageWindowRoot;

        public bool IsShowingMessageWindowEx
        {
            get
            {
                return this.isShowingMessageWindowEx;
            }
            set
            {
                this.isShowingMessageWindowEx = value;

                if (this.MessageWindowRoot)
                {
                    // Alpha 1 when shown and 0 when hidden. If no root is assigned, the fade is
                    // skipped but the clear below still runs.
                    this.MessageWindowRoot.Alpha = this.isShowingMessageWindowEx ? 1f : 0f;
                }

                if (!this.isShowingMessageWindowEx)
                {
                    // The clear runs only on hiding. Showing the window again does not bring back
                    // text that was cleared.
                    Engine.MessageWindowManager.OnClear();
                }
            }
        }

        /// <summary>
        /// Utage側で予期していない状態でOffになる為、常時Onにしたい時に引っこ抜く
        /// </summary>
        public override bool IsShowingMessageWindow
        {
            get
            {
                return true;
            }

            // Writes from the base class are swallowed, so the getter's constant true holds.
            protected set
            {
                // NOP
            }
        }

        public AlphaFadeController MessageWindowRoot
        {
            get
            {
                return this.messageWindowRoot;
            }
        }

        public AdvUguiSelectionManager SelectionManager
        {
            get
            {
                // Exposes the base class's selection field to outside callers.
                return this.selection;
            }
        }

        /// <summary>
        /// MessageWindowRootのインナーのAlphaFadeControllerのみimmediateにする。
        /// </summary>
        public void SetShowingMessageWindowImmediate(bool isShow)
        {
            // The setter runs first so the fade controller already has the new alpha target when
            // SetImmediate makes it take effect without fading.
            this.IsShowingMessageWindowEx = isShow;

            if (this.MessageWindowRoot)
            {
                MessageWindowRoot.SetImmediate();
            }
        }
        
        /// <summary>
        /// Utage側の実装をコピペしたので、元の実装にIsShowingMessageWindow関連を足したとみなすとdiffが少ない
        /// </summary>
        protected override void Update()
        {
            //Utage Update -->
            bool isInput = false;
           
            // In Backlog and HideMessageWindow status the method does nothing, so page text is not
            // advanced while those screens are up.
            switch (this.Status)
            {
                case UiStatus.Backlog:

                    break;

                case UiStatus.HideMessageWindow:

                    break;

                case UiStatus.Default:

                    // Update message window.
                    if (this.IsShowingMessageWindow)
                    {
                        // Since IsShowingMessageWindow always returns true, this text update runs
                        // every frame in Default status, even while the window is faded out.
                        this.Engine.Page.UpdateText();
                    }

                    if (this.IsShowingMessageWindow || Engine.SelectionManager.IsWaitInput)
                    {
                        if (isInput)
                        {
                            this.Engine.Page.InputSendMessage();
                            this.IsInputTrig = true;
                        }
                    }
                    else
                    {
                        if (isInput)
                        {
                            this.IsInputTrig = false;
                        }
                    }

                    break;
            }
            // <-- Utage Update
        }
    }
}

/*
 * Startup flags for an adventure scene: Initialize sets the defaults, and Apply pushes them onto a
 * SceneController's skip button and message window.
 */
namespace Assets.Scripts.Application.Adventure
{
    using Assets.Scripts.Application.Adventure.UtageExtension;

    public class StartupSettings
    {

        public bool IsEnableSkipButton { get; set; }

        public bool IsEnableMessageWindow { get; set; }

        public void Initialize()
        {
            this.IsEnableSkipButton = true;
            this.IsEnableMessageWindow = false;
        }

        public void Apply(SceneController controller)
        {
            controller.SkipButton.SetActive(this.IsEnableSkipButton);

            var uiManager = (controller.Engine.UiManager as AdvUguiManagerExtension);
            // The as cast gives null for any other UI manager type, which leaves the message
            // window as it is.
            if (uiManager)
            {
                uiManager.SetShowingMessageWindowImmediate(this.IsEnableMessageWindow);
            }
        }
    }
}

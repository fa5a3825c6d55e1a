/*
 * Drives the prologue profile panel from its model's mode. Initialize shows the panel, binds both
 * pages and subscribes to the mode. Each mode change shows the matching page and hides the other,
 * and Close hides the whole panel.
 */
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// The profile input of the prologue: shows the page of the model's mode, and closes when the
    /// model does.
    /// </summary>
    public class TutorialProfileController : MonoBehaviour
    {
        [SerializeField]
        private TutorialProfileContentBase makeContent;

        [SerializeField]
        private TutorialProfileContentBase confirmContent;

        private readonly SerialDisposable modeDisposable = new SerialDisposable();

        public TutorialProfileModel Model { get; private set; }

        public void Initialize(TutorialProfileModel model)
        {
            Model = model;
            gameObject.SetActive(true);
            foreach (var content in new[] { makeContent, confirmContent })
            {
                if (content != null)
                {
                    content.Initialize(this);
                }
            }
            // SerialDisposable drops the previous model's subscription when Initialize runs again.
            // UniRx's ReactiveProperty sends its current value on subscribe, so the first page is
            // shown at once.
            modeDisposable.Disposable = model.CurrentModeAsObservable().Subscribe(ShowContent);
        }

        private void ShowContent(TutorialProfileModel.Mode mode)
        {
            ShowContent(makeContent, mode == TutorialProfileModel.Mode.Make);
            ShowContent(confirmContent, mode == TutorialProfileModel.Mode.Confirm);
            // On Close both pages have just been hidden above, and then the panel itself is
            // hidden.
            if (mode == TutorialProfileModel.Mode.Close)
            {
                gameObject.SetActive(false);
            }
        }

        private static void ShowContent(TutorialProfileContentBase content, bool show)
        {
            // An unassigned page is skipped.
            if (content == null)
            {
                return;
            }
            if (show)
            {
                content.Show();
            }
            else
            {
                content.Hide();
            }
        }

        private void OnDestroy()
        {
            modeDisposable.Dispose();
        }
    }
}

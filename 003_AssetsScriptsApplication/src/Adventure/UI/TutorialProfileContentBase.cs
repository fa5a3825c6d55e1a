using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// One page of the profile input, shown while the model is in its mode.
    /// </summary>
    public abstract class TutorialProfileContentBase : MonoBehaviour
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        protected TutorialProfileController RootController { get; private set; }

        protected TutorialProfileModel Model
        {
            get { return RootController.Model; }
        }

        /// <summary>Holds the page's subscriptions until it is initialized again.</summary>
        protected CompositeDisposable CompositeDisposable
        {
            get { return compositeDisposable; }
        }

        public virtual void Initialize(TutorialProfileController rootController)
        {
            compositeDisposable.Clear();
            RootController = rootController;
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

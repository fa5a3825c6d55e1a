/*
 * Fades a CanvasGroup in or out with HOTween, activating the GameObject before a fade-in and
 * deactivating it after a fade-out.
 */
namespace Assets.Scripts.Application.MemorialPhoto.UI
{
	using UnityEngine;
	using Holoville.HOTween;

	[RequireComponent(typeof(CanvasGroup))]
	public class ModeChanger : MonoBehaviour 
	{
		[SerializeField] private bool isActive;
		[SerializeField] private float duration = 0.25f;
		[SerializeField] private EaseType easeType = EaseType.EaseOutCubic;
		private Holoville.HOTween.Tweener tweener;

		private CanvasGroup _canvasGroup = null;
		private CanvasGroup CanvasGroup
		{
			get
			{
				return _canvasGroup ?? (_canvasGroup = GetComponent<CanvasGroup>());
			}
		}

		public bool IsActive { get { return isActive; } }
		public void ChangeActive(bool active)
		{
			// Compares against both activeSelf and isActive, so a panel that is still fading out
			// can be shown again.
			if(gameObject.activeSelf == active && isActive == active) return;
			// Kills a fade that is still running so that the two tweens don't both change alpha.
			if(tweener != null && !tweener.isComplete)
			{
				tweener.Kill();
				tweener = null;
			}

			if(active)
			{
				isActive = true;
				gameObject.SetActive(true);
				tweener= HOTween.To(
					CanvasGroup, 
					(1f - CanvasGroup.alpha) * duration,
					new TweenParms()
					.Prop("alpha", 1f)
					.Ease(easeType)
					.OnComplete(()=>
					{
						// Input is enabled only once the fade-in completes.
						CanvasGroup.interactable = true;
					}));
			}
			else
			{
				isActive = false;
				// Input is disabled immediately when hiding starts, not after the fade.
				CanvasGroup.interactable = false;
				tweener = HOTween.To(
					CanvasGroup, 
					(CanvasGroup.alpha) * duration,
					new TweenParms()
					.Prop("alpha", 0f)
					.Ease(easeType)
					.OnComplete(()=>
					{
						// The object is deactivated only after the fade reaches zero; a later
						// ChangeActive(true) kills this tween first.
						gameObject.SetActive(false);
					}));
			}
		}
	}
}

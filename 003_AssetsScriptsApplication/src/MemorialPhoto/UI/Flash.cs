/*
 * Shows a full-screen flash by enabling the Image and playing its uTweenAlpha once, hiding uiRoot
 * until the tween finishes and then restoring it.
 */
namespace Assets.Scripts.Application.MemorialPhoto.UI
{
	using uTools;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.Events;

	[RequireComponent(typeof(uTweenAlpha))]
	[RequireComponent(typeof(Image))]
	public class Flash : MonoBehaviour 
	{
		[SerializeField] private GameObject uiRoot;

		private uTweenAlpha _tween = null;
		private uTweenAlpha Tween { get { return _tween ?? (_tween = GetComponent<uTweenAlpha>()); } }
		private Image _image = null;
		private Image Image { get { return _image ?? (_image = GetComponent<Image>()); } }

		public bool IsPlaying { get; private set; }

		private void Awake()
		{
			IsPlaying = false;
		}

		public void Play(UnityAction onFinished = null)
		{
			// A call made while a flash is playing does not queue: its callback runs at once.
			if(IsPlaying)
			{
				if(onFinished != null)
				{
					onFinished();
				}
				return;
			}
			IsPlaying = true;
			Image.enabled = true;
			uiRoot.SetActive( false );
			// Clears the callbacks of the previous run so they don't fire again.
			Tween.onFinished.RemoveAllListeners();
			Tween.onFinished.AddListener(() =>
			{
				Image.enabled = false;
				uiRoot.SetActive( true );
				IsPlaying = false;
			});
			if(onFinished != null)
			{
				Tween.onFinished.AddListener(onFinished);
			}
			// Rewinds the tween so each flash starts from its start alpha.
			Tween.ResetToBeginning();
			Tween.SetCurrentValueToStart();
			Tween.PlayForward();
		}
	}
}

using System;
using Assets.Scripts.Application.UI;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// The return button at the bottom of a screen: a click runs the close action set last.
	/// </summary>
	public class BottomReturnBtnController : MonoBehaviour
	{
		[SerializeField]
		private UIButton button;

		private Action closeAction;

		private void Awake()
		{
			if (button != null)
			{
				button.onClick.AddListener(OnClick);
			}
		}

		private void OnClick()
		{
			if (closeAction != null)
			{
				closeAction();
			}
		}

		public void SetCloseAction(Action action)
		{
			closeAction = action;
		}

		public void Enable(bool isEnable)
		{
			gameObject.SetActive(isEnable);
		}
	}
}

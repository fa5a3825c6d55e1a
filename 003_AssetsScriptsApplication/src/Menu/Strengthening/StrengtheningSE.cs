/*
 * Plays a sound effect through the Sound singleton and, when a strengthening scene manager exists,
 * sets its IsPlaySE flag.
 */
using UnityEngine;
using Assets.Scripts.Application.Cri;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>
	/// 強化画面のSE制御.
	/// </summary>
	internal class StrengtheningSE : MonoBehaviour
	{
		// 強化画面のSE：進化OK選択.
		public void PlaySE0010()
		{
			Application.DesignPattern.Singleton<Sound>.Instance.PlaySE (68);
			if (StrengtheningSceneManager.Instance != null)
				StrengtheningSceneManager.Instance.IsPlaySE = true;
		}
	}
}

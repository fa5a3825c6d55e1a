/*
 * Displays one day of the login bonus grid, comparing the day's login_num with the current login
 * count cur. Days before cur show the got mark and shadow, the current day shows the today icon,
 * and the following day shows the next icon. ActiveGetIcon switches the node into its
 * just-collected state and starts the get animations that Set turns off.
 */
using System.Collections.Generic;
using Effect;
using Quanonia;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify
{
	public class LoginBonusNode : MonoBehaviour
	{
		[SerializeField]
		private Text num;

		[SerializeField]
		private Image todayIcon;

		[SerializeField]
		private Image nextIcon;

		[SerializeField]
		private Image shadow;

		[SerializeField]
		private Transform content;

		[SerializeField]
		private GameObject getIcon;

		[SerializeField]
		private List<MeshAnime> getAnimes;

		public void Set(long cur, LoginBonusSeq seq)
		{
			num.text = seq.login_num.ToString();
			// Every reuse from the pool starts with the get animations stopped, reset to unit
			// scale and hidden.
			getAnimes.ForEach(delegate(MeshAnime anim)
			{
				anim.enabled = false;
				anim.transform.localScale = Vector3.one;
				anim.GetComponent<Image>().enabled = false;
			});
			getIcon.SetActive(seq.login_num < cur);
			getIcon.GetComponent<Image>().enabled = seq.login_num < cur;
			shadow.enabled = seq.login_num < cur;
			todayIcon.enabled = seq.login_num == cur;
			nextIcon.enabled = seq.login_num == cur + 1;
		}

		public void SetIcon(Assets.Scripts.Application.Menu.Icon.RewardIconController icon)
		{
			Transform transform = icon.transform;
			transform.SetParent(content, false);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}

		public void ActiveGetIcon(bool active)
		{
			getIcon.gameObject.SetActive(active);
			// The got mark's object becomes active but its own image is hidden while active, and
			// the mesh animations are made visible and started.
			getIcon.GetComponent<Image>().enabled = !active;
			getAnimes.ForEach(delegate(MeshAnime anim)
			{
				anim.GetComponent<Image>().enabled = true;
				anim.enabled = true;
			});
			shadow.enabled = active;
		}
	}
}

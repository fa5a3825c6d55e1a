/*
 * Draws the badges on a gacha button: a step count, one highlighted rarity marker and an optional
 * reset countdown. SetBadge fills each part only when its objects are assigned. It starts a
 * once-per-second coroutine that calls back when the countdown runs out, and StopResetTimer halts
 * that coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaBadge : MonoBehaviour
	{
        private const string LocTermStep = "Gacha/LabelGachaStep";

		[SerializeField]
        private GameObject stepup;
		[SerializeField]
        private Text stepupNum;
		[SerializeField]
		private List<GameObject> rarities;

		[SerializeField]
		private GameObject resetTimer;
		[SerializeField]
		private Text resetTimerLabel;

		private Coroutine timerRoutine;

		public void SetBadge(Model.GachaElement elm, Action<Model.GachaElement> onReset)
		{
            if (this.stepup != null && this.stepupNum != null)
            {
				string label = LocalizationManager.GetTermTranslation(GachaBadge.LocTermStep);
                this.stepup.SetActive(elm.option.count > 0);
				this.stepupNum.text = string.Format("{0}{1}", label, elm.option.count);
            }

			if (this.rarities != null && this.rarities.Count > 0)
			{
				// The marker index is bonusMinRarity minus 4, so rarity 4 lights slot 0 and rarity
				// 5 lights slot 1. Values below 4, or past the end of the list, leave every marker
				// off.
				int index = (int)elm.bonusMinRarity - 4;
                for (int i = 0; i < this.rarities.Count; i++)
                {
					this.rarities[i].SetActive(i == index);
                }
			}

			if(this.resetTimer != null)
			{
                int remain = elm.ResetSeconds();
				this.resetTimer.SetActive(remain > 0);
				this.UpdateResetTime(remain);
				// Without a callback no coroutine starts, so the label keeps its first value.
				if (remain > 0 && onReset != null)
				{
					this.timerRoutine = this.StartCoroutine(this.StartResetTimer(elm, remain, onReset));
				}
			}
		}

		public void StopResetTimer()
		{
			if (this.timerRoutine != null)
			{
				this.StopCoroutine(this.timerRoutine);
			}
		}

		private void UpdateResetTime(int seconds)
		{
			// Shows hours:minutes when at least an hour remains, otherwise minutes:seconds. For
			// example, 3725 gives 01:02 and 125 gives 02:05.
			int HH = seconds / 3600;
			int mm = seconds / 60 % 60;
			int ss = seconds % 60;

			const string format = "{0:D2}:{1:D2}";
			if(HH > 0)
			{
				this.resetTimerLabel.text = string.Format(format, HH, mm);
			}
			else
			{
				this.resetTimerLabel.text = string.Format(format, mm, ss);
			}
		}

		private IEnumerator StartResetTimer(Model.GachaElement elm, int seconds, Action<Model.GachaElement> onReset)
		{
            var wait = YieldCache.WaitForSeconds(1f);
			while (seconds > 0)
			{
				yield return wait;
				--seconds;
				this.UpdateResetTime(seconds);
			}
			// Reached only when the countdown completes; a coroutine stopped early never calls
			// onReset.
			onReset.Invoke(elm);
		}
	}
}

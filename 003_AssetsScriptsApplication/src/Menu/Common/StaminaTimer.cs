/*
 * Shows stamina (AP) as icons plus one of three states: an over-max count, a max marker, or a
 * countdown to the next recovery. Setup must run first; it copies AP and the last AP date into
 * local fields and reads the recovery interval and the over-max display limit. UpdateStamina
 * redraws and, when AP is below max, starts a coroutine that ticks about once a second. When a
 * recovery time passes, that coroutine adds the recovered points and calls UpdateStamina again.
 * isUpdateUserData chooses whether reads and recoveries use the shared user service data or the
 * local copies.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// スタミナ表示系統
	/// </summary>
	public class StaminaTimer : MonoBehaviour
	{
		[SerializeField]
		GameObject objStaminaOver;
		[SerializeField]
		UINumberText numberTextStaminaOver;

		[SerializeField]
		GameObject objStaminaTime;
		[SerializeField]
		Text textStaminaTime;

		[SerializeField]
		GameObject objStaminaMax;

		[SerializeField]
		GameObject vipStaminaGroup;

		[SerializeField]
		List<Image> staminaImageList = new List<Image>();

		[SerializeField]
		List<Image> vipStaminaImageList = new List<Image>();

		[SerializeField]
		bool isUpdateUserData;

		double recoverTime;
		int lastUserAp;
		DateTime lastUpdateTime;

		Coroutine updateStaminaCoroutine;

		private int UserAp
		{
			get
			{
				// True reads the live user service value; false reads the copy taken in Setup or
				// advanced by the coroutine.
				return this.isUpdateUserData ? (int)Service.UserService.User.ap : this.lastUserAp;
			}
			set
			{
				if (this.isUpdateUserData)
				{
					this.lastUserAp = value;
				}
				else
				{
					Service.UserService.User.ap = value;
				}
			}
		}

		private DateTime LastApDate
		{
			get
			{
				// When reading user data, the stored date string is parsed on every access.
				return this.isUpdateUserData ? DateTime.Parse(Service.UserService.User.last_ap_date) : this.lastUpdateTime;
			}
			set
			{
				if (this.isUpdateUserData)
				{
					this.lastUpdateTime = value;
				}
				else
				{
					Service.UserService.User.last_ap_date = value.ToString("yyyy-MM-dd HH:mm:ss");
				}
			}
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void Setup()
		{
			this.lastUserAp = (int)Service.UserService.User.ap;
			this.lastUpdateTime = DateTime.Parse(Service.UserService.User.last_ap_date);

			//回復までの時間
			recoverTime = MasterUtil.GetConstantValue<double>(ConstantKeyString.apRecoverTime);

			//number系
			int overMax;
			// If the constant is not an integer, the over-max display limit falls back to 99.
			if (!int.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.homeOverApDispMax), out overMax))
			{
				overMax = 99;
			}
			numberTextStaminaOver.SetMaxValue(overMax);
		}

		/// <summary>
		/// スタミナ表示の更新
		/// </summary>
		/// <param name="bAnime">アニメーション再生するか default:false</param>
		public void UpdateStamina(bool bAnime = false)
		{
			//非有効な場合は更新しない
			if (!gameObject.activeSelf)
			{
				// While the object is inactive, nothing is redrawn and no countdown coroutine is
				// started.
				return;
			}

			//前回分のとめる
			if (null != updateStaminaCoroutine)
			{
				StopCoroutine(updateStaminaCoroutine);
				updateStaminaCoroutine = null;
			}


			// Every icon is turned off first, so only the loops below decide which ones show.
			foreach (var image in staminaImageList)
			{
				image.enabled = false;
			}
			foreach (var image in vipStaminaImageList)
			{
				image.enabled = false;
			}

			bool vipFlag = Service.UserService.IsVipByType(MasterUtil.VipItemType.ApUp);
			var maxApCount = Service.UserService.MaxUserAp;
			// Base icons cover the first staminaImageList.Count points. For example, with 10 base
			// icons and AP 7, icons 0 to 6 are lit.
			for (int i = 0; i < Mathf.Min(this.UserAp, this.staminaImageList.Count); i++)
			{
				this.staminaImageList[i].enabled = true;
			}
			this.vipStaminaGroup.SetActive(vipFlag && maxApCount > this.staminaImageList.Count);
			if (vipFlag && maxApCount > this.staminaImageList.Count)
			{
				for (int i = this.staminaImageList.Count; i < Mathf.Min(this.UserAp, maxApCount); i++)
				{
					// VIP icons continue after the base icons. For example, with 10 base icons,
					// max 15 and AP 13, VIP icons 0 to 2 are lit.
					this.vipStaminaImageList[i - this.staminaImageList.Count].enabled = true;
				}
			}

			if (this.UserAp > maxApCount)
			{
				//max超え
				objStaminaMax.SetActive(false);
				objStaminaTime.SetActive(false);
				objStaminaOver.SetActive(true);

				// The over count is AP minus max. For example, AP 120 with max 100 shows 20.
				var over = (int)(this.UserAp - maxApCount);
				if (bAnime)
				{
					numberTextStaminaOver.SetNumberAnimation(over);
				}
				else
				{
					numberTextStaminaOver.Number = over;
				}
			}
			else if (this.UserAp == maxApCount)
			{
				//max
				objStaminaMax.SetActive(true);
				objStaminaTime.SetActive(false);
				objStaminaOver.SetActive(false);
			}
			else
			{
				//回復中
				objStaminaMax.SetActive(false);
				objStaminaTime.SetActive(true);
				objStaminaOver.SetActive(false);

				updateStaminaCoroutine = StartCoroutine(this.UpdateTextStaminaTime());
			}
		}


		IEnumerator UpdateTextStaminaTime()
		{
			var user = Service.UserService.User;

			//インターバルの問題がでているため
			bool isFirstTime = true;

			// The loop ends once AP reaches max, and that ends the coroutine.
			while (true)
			{
				//基本的にintで計算すれば問題ない
				var staminaCount = Service.UserService.MaxUserAp;
				float interval = 1;

				if (this.UserAp < staminaCount)
				{
					// The next recovery is due recoverTime seconds after the last AP date.
					var dateTimeRecover = this.LastApDate.AddSeconds(recoverTime);

					if (dateTimeRecover > AppTimeUtil.Now)
					{
						//経過時間
						var timeSpan = dateTimeRecover - AppTimeUtil.Now;
						textStaminaTime.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);

						//最初のフレームだけ時間調整
						if (isFirstTime)
						{
							// The first wait is trimmed by the sub-second part of the remaining
							// time. For example, with 300 ms in the remaining span, the first wait
							// is 0.7 s instead of 1 s.
							interval = 1.0f - (float)(timeSpan.Milliseconds / 1000.0f);
							isFirstTime = false;
						}
					}
					else
					{
						int recoverCount = 1; //トータルで回復する回数

						//1回復分以上差があるか
						var dt = AppTimeUtil.Now.Subtract(dateTimeRecover);
						// Extra whole intervals that have already passed are counted as well. For
						// example, with recoverTime 300 and 650 s past the due time, floor(2.17)
						// is 2, so recoverCount becomes 3 and the recovery time moves 600 s later.
						int timeSafeCount = Mathf.FloorToInt((float)(dt.TotalSeconds / recoverTime));
						if (timeSafeCount > 0)
						{
							recoverCount += timeSafeCount;
							dateTimeRecover = dateTimeRecover.AddSeconds(recoverTime * timeSafeCount);
						}

						//回復最大足しすぎ調整
						if (this.UserAp + recoverCount > staminaCount)
						{
							// The count is capped at max. For example, AP 98, max 100 and count 3
							// become a count of 2.
							recoverCount = staminaCount - this.UserAp;
						}

						if (this.isUpdateUserData)
						{
							user.ap += recoverCount;
							// The last AP date is set to the latest recovery instant, not the
							// current time, so time already spent toward the next point is kept.
							user.last_ap_date = dateTimeRecover.ToString("yyyy-MM-dd HH:mm:ss");
						}
						else
						{
							this.lastUserAp += recoverCount;
							this.lastUpdateTime = dateTimeRecover;
						}

						// Redraws the display. Because UpdateStamina stops the stored coroutine
						// and starts a new one while AP is still below max, this coroutine is
						// replaced.
						UpdateStamina();
					}

					//yield文はループの最後に置く
					yield return YieldCache.WaitForSeconds(interval);
				}
				else
				{
					//ループ離脱
					break;
				}
			}
		}
	}
}

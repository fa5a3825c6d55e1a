/*
 * Plays the login bonus notices one after another, each as a timed, partly tap-driven sequence.
 * OnInitailize must run first, because it hides the talk and tap layers, resolves the character
 * tween preset and captures the pending notice list that HasNotification checks. StartNotification
 * sets the character picture once, then runs StartRoutine as an observable and passes onComplete
 * as its completion callback. For each notice, StartRoutine resolves master data, fills the header
 * and reward grid, and then steps through coroutines that fade in, mark today's reward, talk and
 * fade out. Steps marked not auto wait for a tap on touchScreen before the next step runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.DoTween;
using DG.Tweening;
using Quanonia;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify
{
	public class LoginBonusController : ControllerBase, INotifyController, IDisposable
	{
		[SerializeField]
		private Text title;

		[SerializeField]
		private Text period;

		[SerializeField]
		private I2.Loc.Localize characterName;

		[SerializeField]
		private RawImage character;

		[SerializeField]
		[Assets.Scripts.Application.DoTween.DoTweenAnimationPresetPulldown]
		private string characterAnimationPreset;

		[SerializeField]
		private LoginBonusTalking talking;

		[SerializeField]
		private LoginBonusGroupLayout groupLayout;

		[SerializeField]
		private Button touchScreen;

		[SerializeField]
		private LoginBonusFade fade;

		[SerializeField]
		private float waitTodaysGet;

		[SerializeField]
		private float waitTodaysTalk;

		[SerializeField]
		private float waitNextTalk;

		private DoTweenAnimationPreset characterAnimation;

		private List<Proto.NoticeLoginBonus> loginBonusList;

		private const string TalkTodayTerm = "Notice/LabelLoginBonusTalkToday";

		private const string TalkNextTerm = "Notice/LabelLoginBonusTalkNext";

		protected override void OnInitailize()
		{
			base.OnInitailize();
			talking.gameObject.SetActive(false);
			touchScreen.gameObject.SetActive(false);
			// Looks up the tween preset chosen in the inspector, which CharacterAnimation later
			// copies onto the character.
			characterAnimation = Assets.Scripts.Application.DoTween.DoTweenAnimationPresetSettings.Instance[characterAnimationPreset];
			loginBonusList = Assets.Scripts.Application.Service.LoginBonusService.LoginBonusList;
		}

		public bool HasNotification()
		{
			return loginBonusList != null && loginBonusList.Count > 0;
		}

		public void StartNotification(Action onComplete, bool isInterrupt)
		{
			if (HasNotification())
			{
				SetupCharacter();
				// The per-notice OnNext values are ignored, so onComplete only runs when the
				// routine calls OnCompleted. AddTo ends the subscription when this component is
				// destroyed.
				Observable.FromCoroutine<Unit>((IObserver<Unit> observer) => StartRoutine(observer, loginBonusList)).Subscribe(delegate
				{
				}, onComplete).AddTo(this);
			}
			else
			{
				onComplete();
			}
		}

		public void Dispose()
		{
			groupLayout.Cleanup();
		}

		/// <summary>
		/// A notice whose bonus, sequence list, today reward or today bonus cannot be resolved is
		/// logged and skipped. OnCompleted still fires after the loop, even when every notice was
		/// skipped.
		/// </summary>
		private IEnumerator StartRoutine(IObserver<Unit> observer, List<Proto.NoticeLoginBonus> bonuses)
		{
			foreach (Proto.NoticeLoginBonus notice in bonuses)
			{
				LoginBonus bonus = MasterUtil.GetLoginBonus(notice.id);
				if (bonus == null)
				{
					Debug.LogErrorFormat("login bouns is null. id:{0}", notice.id);
					continue;
				}
				List<LoginBonusSeq> bonusSeqs = MasterUtil.GetLoginBonusSeqList(bonus.seq_id);
				if (bonusSeqs.Count == 0)
				{
					Debug.LogErrorFormat("bonus seq is null or empty. seq id:{0}", bonus.seq_id);
					continue;
				}
				// num is the 1-based login count for this notice, so num + 1 looks up the reward
				// for the next login. When there is none, nextReward is null.
				Reward todayReward = MasterUtil.GetLoginBonusReward(bonusSeqs, (int)notice.num);
				Reward nextReward = MasterUtil.GetLoginBonusReward(bonusSeqs, (int)(notice.num + 1));
				if (todayReward == null)
				{
					Debug.LogError("todayReward is null");
					continue;
				}
				Assets.Scripts.Application.Bonus.IBonus todayBonus = Assets.Scripts.Application.Bonus.Factory.Create(todayReward);
				if (todayBonus == null)
				{
					Debug.LogError("todayBonus is null");
					continue;
				}
				title.text = bonus.title;
				// The date range is shown only when disable_period is 0, with both open_date and
				// close_date formatted as yyyy/MM/dd. Any other value leaves the period label
				// empty.
				period.text = ((bonus.disable_period == 0L) ? string.Format("[{0}~{1}]", DateTime.Parse(bonus.open_date).ToString("yyyy/MM/dd"), DateTime.Parse(bonus.close_date).ToString("yyyy/MM/dd")) : string.Empty);
				groupLayout.SetupBonus(notice.num, bonusSeqs);
				fade.ResetAlpha();
				talking.gameObject.SetActive(false);
				// Calling these iterator methods here does not run their bodies. Each body starts
				// only when the loop below yields its enumerator, so the talk text and animations
				// happen in step order.
				List<LoginBonusSequence> sequence = new List<LoginBonusSequence>
				{
					new LoginBonusSequence
					{
						e = StartOpenSequence(),
						auto = true
					},
					new LoginBonusSequence
					{
						e = groupLayout.StartTodaysGet(notice.num),
						auto = true,
						wait = waitTodaysGet
					},
					new LoginBonusSequence
					{
						e = StartTodaysTalk(bonus.title, todayBonus.GetName()),
						auto = false,
						wait = waitTodaysTalk
					}
				};
				// The hide-talk and next-reward steps are added only when a reward exists for the
				// next login, so on the final login the end sequence follows today's talk
				// directly.
				if (nextReward != null)
				{
					sequence.Add(new LoginBonusSequence
					{
						e = DisableTalk(),
						auto = true
					});
					sequence.Add(new LoginBonusSequence
					{
						e = StartNextTalk(nextReward),
						auto = false,
						wait = waitNextTalk
					});
				}
				sequence.Add(new LoginBonusSequence
				{
					e = StartEndSequence(),
					auto = true
				});
				// Clicks are relayed through this subject so that each waiting step can subscribe
				// and unsubscribe on its own while the button subscription stays the same for the
				// whole notice.
				Subject<Unit> touchSubject = new Subject<Unit>();
				IDisposable touchDesp = touchScreen.OnClickAsObservable().Subscribe(delegate
				{
					touchSubject.OnNext(Unit.Default);
				});
				int doneCount = 0;
				foreach (LoginBonusSequence lbseq in sequence)
				{
					// The tap layer stays hidden while a step runs and during its wait, so taps
					// made in that time are not seen.
					touchScreen.gameObject.SetActive(false);
					yield return lbseq.e;
					// A step's delay applies after its coroutine finishes and before any tap wait.
					// A wait of 0 skips the delay.
					if (!Mathf.Approximately(lbseq.wait, 0f))
					{
						WaitForSeconds wait = YieldCache.WaitForSeconds(lbseq.wait);
						yield return wait;
					}
					if (!lbseq.auto)
					{
						touchScreen.gameObject.SetActive(true);
						bool block = true;
						IDisposable dis = touchSubject.Subscribe(delegate
						{
							block = false;
						});
						// The loop polls once per frame until a click clears the flag. The
						// subscription exists only during this wait, so earlier clicks do not
						// count.
						while (block)
						{
							yield return YieldCache.WaitForEndOfFrame;
						}
						dis.Dispose();
						Assets.Scripts.Application.DesignPattern.Singleton<Assets.Scripts.Application.Cri.Sound>.Instance.Play(new Assets.Scripts.Application.Cri.Sound.PlayInfoSystemSe(1));
					}
					doneCount++;
				}
				touchDesp.Dispose();
				observer.OnNext(Unit.Default);
				// The grid nodes and icons go back to the pool before the next notice calls
				// SetupBonus.
				groupLayout.Cleanup();
				yield return YieldCache.WaitForEndOfFrame;
			}
			observer.OnCompleted();
		}

		private IEnumerator StartOpenSequence()
		{
			NotifySceneManager mng = NotifySceneManager.Instance;
			yield return mng.StartFade(0f, mng.FadeInDuration);
			// The character and ribbon fades run in parallel, and the step ends only when both
			// have finished.
			yield return Observable.WhenAll(fade.StartFadeCharacter(1f).ToObservable(), fade.StartFadeRibbon(1f).ToObservable()).ToYieldInstruction().AddTo(this);
		}

		private IEnumerator DisableTalk()
		{
			talking.gameObject.SetActive(false);
			yield break;
		}

		private IEnumerator StartTodaysTalk(string title, string bonusName)
		{
			talking.gameObject.SetActive(true);
			yield return talking.StartTalking("Notice/LabelLoginBonusTalkToday", title, bonusName);
			CharacterAnimation();
		}

		/// <summary>
		/// If the next reward cannot be turned into a bonus, the step logs the problem and ends
		/// without showing the talk bubble or animating the character.
		/// </summary>
		private IEnumerator StartNextTalk(Reward reward)
		{
			Assets.Scripts.Application.Bonus.IBonus bonus = Assets.Scripts.Application.Bonus.Factory.Create(reward);
			if (bonus == null)
			{
				Debug.LogErrorFormat("bonus is null. type:{0}, id:{1}", reward.type, reward.reward_id);
				yield break;
			}
			talking.gameObject.SetActive(true);
			yield return talking.StartTalking("Notice/LabelLoginBonusTalkNext", null, bonus.GetName());
			CharacterAnimation();
		}

		private void CharacterAnimation()
		{
			// The scale is set just under 1 before the tween starts.
			character.transform.localScale = new Vector3(0.995f, 0.995f, 0.995f);
			// An existing tween component with the preset's id is reused. Only when none exists is
			// a new one added, so repeated talks do not stack components.
			DOTweenAnimation tweenAnimation = character.gameObject.GetDoTweenAnimation(characterAnimation.id) ?? character.gameObject.AddComponent<DOTweenAnimation>();
			tweenAnimation.Copy(characterAnimation);
			tweenAnimation.target = character.gameObject.GetComponent<RectTransform>();
			tweenAnimation.CreateTween();
			tweenAnimation.DOPlay();
		}

		private IEnumerator StartEndSequence()
		{
			talking.gameObject.SetActive(false);
			NotifySceneManager mng = NotifySceneManager.Instance;
			yield return mng.StartFade(1f, mng.FadeOutDuration);
		}

		private void SetupCharacter()
		{
			// These defaults stay in place unless both the user's member and that member's home
			// picture are found.
			long memberId = 1L;
			long resourceId = 100101L;
			Dorvatro.Member member = Assets.Scripts.Application.Service.UserService.GetMember(Assets.Scripts.Application.Service.UserService.User.oshimen_id);
			if (member != null)
			{
				HomeMemberPicture homeMemberPicture = MasterUtil.GetHomeMemberPicture(member.member_picture_id);
				if (homeMemberPicture != null)
				{
					memberId = member.member_id;
					resourceId = homeMemberPicture.resource_id;
				}
			}
			// With D3 formatting, memberId 7 gives the term Label_CharacterName_007.
			characterName.Term = string.Format("Label_CharacterName_{0:D3}", memberId);
			character.texture = MenuResourceManager.Instance.RequestLoadCommonTextureResource(MenuResourceManager.ResourceCategory.Character, memberId, resourceId);
			if (character.texture == null)
			{
				// If the texture is not ready yet, the picture stays as it is until
				// WaitForLoadingCharacter assigns the texture and enables it.
				StartCoroutine(WaitForLoadingCharacter());
			}
			else
			{
				character.enabled = true;
			}
		}

		private IEnumerator WaitForLoadingCharacter()
		{
			Texture2D texture;
			WaitUntil wait = new WaitUntil(() =>
			{
				// The lambda is evaluated every frame by WaitUntil. It assigns the texture and
				// enables the image on the first frame the manager reports one.
				if (MenuResourceManager.Instance.GetCurrentHomeCharacterTexture(out texture))
				{
					character.texture = texture;
					character.enabled = true;
					return true;
				}
				return false;
			});
			yield return wait;
		}

		/// <summary>
		/// One step of a notice sequence: e is the coroutine to run, wait is the delay after it,
		/// and auto false means a tap is needed before continuing.
		/// </summary>
		private class LoginBonusSequence
		{
			public IEnumerator e;

			public bool auto;

			public float wait;
		}
	}
}

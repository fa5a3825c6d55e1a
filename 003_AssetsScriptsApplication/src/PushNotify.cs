/*
 * Sets up Firebase messaging and local notifications. Register checks Firebase dependencies and
 * subscribes to messaging events, either at once or after an asynchronous fix succeeds. It then
 * drops any earlier focus subscriptions, initializes the notification manager and clears pending
 * notifications. Gaining focus clears them again, while losing focus or quitting schedules the
 * retention, AP-max and appointment notifications that the user's options enable. Each received
 * token is posted once masters and the user are loaded.
 */
using Assets.Scripts.Application.DesignPattern;
using I2.Loc;
using System.Linq;
using System;

using UnityEngine;
using UniRx;
using Quanonia;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Profiles;
using Firebase;
using Firebase.Messaging;

namespace Assets.Scripts.Application
{
	public class PushNotify : Singleton<PushNotify>
	{
		private static readonly string MemberMessageLastLogin = "last_login";

		private static readonly string MemberMessageAppointment = "appointment";

		private static readonly string pushTitleTerm = "Push/LabelTitle";

		private static readonly string pushApMaxTerm = "Push/LabelApMax";

		/// <summary>
		/// Each value is cast to int and passed with the notification in scheduleNotification, so
		/// all notifications of one kind share one number.
		/// </summary>
		private enum localPushType
		{
			Retention = 1,
			ApMax = 2,
			Appointment = 3,
		}

		private IDisposable localPushDisposer;

		private IDisposable cancelLocalPushDisposer;

		private IDisposable postFcmTokenDisposable;

		/// <summary>
		/// Stays UnavailableOther until Register runs the dependency check.
		/// </summary>
		private DependencyStatus _dependencyStatus = DependencyStatus.UnavailableOther;

		public void Register(ITimeLogger timeLogger)
		{
			if (timeLogger == null)
			{
				throw new ArgumentNullException("timeLogger");
			}

			using (timeLogger.Trace("set firebase log level"))
			{
				FirebaseApp.LogLevel = LogLevel.Assert;
			}

			using (timeLogger.Trace("Firebase.FirebaseApp.CheckDependencies"))
			{
				_dependencyStatus = FirebaseApp.CheckDependencies();
			}

			//依存関係の問題がある場合
			if (_dependencyStatus != DependencyStatus.Available)
			{
				using (timeLogger.Trace("Firebase.FirebaseApp.FixDependenciesAsync()..."))
				{
					// The continuation runs later, so Register goes on before Firebase is
					// initialized; InitializeFirebase is called there without a logger.
					FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
					{
						// もう一度、Firebase SDKの依存関係を確認します。
						_dependencyStatus = FirebaseApp.CheckDependencies();
						//解決した場合
						if (_dependencyStatus == DependencyStatus.Available)
						{
							InitializeFirebase();
						}
						else
						{
							Debug.LogError("Could not resolve all Firebase dependencies: " + _dependencyStatus);
						}
					});
				}
			}
			else
			{
				InitializeFirebase(timeLogger);
			}

			// Disposing the earlier subscriptions keeps a second Register call from stacking
			// duplicate handlers.
			if (localPushDisposer != null)
			{
				using (timeLogger.Trace("localPushDisposer.Dispose"))
				{
					localPushDisposer.Dispose();
				}
			}

			if (cancelLocalPushDisposer != null)
			{
				using (timeLogger.Trace("cancelLocalPushDisposer.Dispose"))
				{
					cancelLocalPushDisposer.Dispose();
				}
			}

			var manager = timeLogger.Trace("UTNotifications.Manager.Instance", () => UTNotifications.Manager.Instance);

			using (timeLogger.Trace("UTNotifications.Manager.Initialize"))
			{
				manager.Initialize(false, 0, false);
			}

			using (timeLogger.Trace("UTNotifications.Manager.CancelAllNotifications"))
			{
				// Pending notifications are cleared at startup; new ones are only scheduled when
				// focus is lost or the app quits.
				manager.CancelAllNotifications();
			}

			using (timeLogger.Trace("subscribe to cancel"))
			{
				cancelLocalPushDisposer = MainThreadDispatcher.OnApplicationFocusAsObservable()
												.Where(f => f == true)
												.Subscribe(_ => manager.CancelAllNotifications());
			}

			using (timeLogger.Trace("subscribe to register"))
			{
				// Scheduling waits until masters are cached and options are loaded; each option
				// that is nonzero schedules its own kind of notification.
				localPushDisposer = MainThreadDispatcher.OnApplicationFocusAsObservable()
				.Where(f => !f).Select(_ => Unit.Default)
				.Merge(MainThreadDispatcher.OnApplicationQuitAsObservable())
				.Where(_ => MasterCacher.Instance.Initialized)
				.Where(_ => OptionService.Options != null)
				.Subscribe(_ =>
				{
					if (OptionService.Options.push_system != 0L)
					{
						setupRetentionLocalPush();
					}

					if (OptionService.Options.push_ap != 0L)
					{
						setupApMaxLocalPush();
					}

					if (OptionService.Options.push_appointment != 0L)
					{
						setupAppointmentLocalPush();
					}
				});
			}
		}

		private void InitializeFirebase(ITimeLogger timeLogger = null)
		{
			// Disposable.Empty gives the using block something to dispose when no logger is
			// passed, as on the asynchronous path.
			using (timeLogger != null ? timeLogger.Trace(".MessageReceived += OnMessageReceived") : Disposable.Empty)
			{
				FirebaseMessaging.MessageReceived += OnMessageReceived;
			}
			using (timeLogger != null ? timeLogger.Trace(".TokenReceived += OnTokenReceived") : Disposable.Empty)
			{
				FirebaseMessaging.TokenReceived += OnTokenReceived;
			}
		}

		public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
		{
			Debug.Log("Received Registration Token: " + token.Token);
			
			// Disposing the pending post means a newer token replaces an older one that has not
			// been sent yet.
			if (postFcmTokenDisposable != null)
			{
				postFcmTokenDisposable.Dispose();
			}

			// Polls every fixed update until masters and the user are loaded; the post is
			// subscribed only after that wait, and only while the switch allows it.
			postFcmTokenDisposable = Observable.First(Observable.EveryFixedUpdate(), _ => MasterUtil.IsLoaded && UserService.User != null)
				.Where(_ => MasterUtil.GetConstantValue(ConstantKeyString.enable_fcm_token_sending, false))
				.SelectMany(_ => NotificationService.RequestPostFcmToken(token.Token).ToObservable())
				.Subscribe();
		}
		public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
		{
			Debug.Log("Received a new message from: " + e.Message.From);
		}

		private void setupRetentionLocalPush()
		{
			// last_login messages for the user's oshimen, grouped so that one notification is
			// scheduled for each interval.
			var messages = MasterCacher.Instance.GetMaster<MemberMessage>()
				.Where(m => m.member_id == UserService.User.oshimen_id)
				.Where(m => m.type == MemberMessageLastLogin)
				.GroupBy(m => m.interval);

			foreach (var group in messages)
			{
				// Random.Range with int arguments excludes the upper bound, so the index always
				// falls inside the group.
				var message = group.ElementAt(UnityEngine.Random.Range(0, group.Count()));
				// Intervals are hours turned into seconds: 24 gives 86400 seconds, fired once,
				// while 720 repeats every 720 hours.
				if (message.interval != 720L)
				{
					scheduleNotification((int)message.interval * 3600, message.body, localPushType.Retention, false);
				}
				else
				{
					scheduleNotification((int)message.interval * 3600, message.body, localPushType.Retention, true);
				}
			}
		}

		private void setupApMaxLocalPush()
		{
			var user = UserService.User;
			if (user == null)
			{
				return;
			}

			var max = UserService.MaxUserAp;
			var current = (int)user.ap;
			// AP already at or above the maximum needs no notification.
			if (current >= max)
			{
				return;
			}

			int waitTime = MasterUtil.GetConstantValue<int>(ConstantKeyString.apRecoverTime, 0);
			// DateTime.Parse throws if last_ap_date cannot be parsed.
			var lastDate = DateTime.Parse(user.last_ap_date);
			var nextDate = lastDate.AddSeconds(waitTime);
			// Time until the next point, plus a full wait for each point after it: with max 100,
			// current 97, waitTime 300 and the next point 120 seconds away, 120 + 2 × 300 = 720
			// seconds.
			var seconds = (int)(nextDate - AppTimeUtil.Now).TotalSeconds + (max - current - 1) * waitTime;

			string message = ScriptLocalization.Get(pushApMaxTerm);
			// Nothing is scheduled when the localized text is missing.
			if (message == null)
			{
				return;
			}

			scheduleNotification(seconds, message, localPushType.ApMax, false);
		}

		private void setupAppointmentLocalPush()
		{
			if (UserService.Appointment == null || string.IsNullOrEmpty(UserService.Appointment.start_date))
			{
				return;
			}

			int triggerInSeconds = AppointmentService.CalcRemainingSecond(UserService.Appointment);
			// Zero remaining seconds means no appointment notification is scheduled.
			if (triggerInSeconds == 0)
			{
				return;
			}

			var messages = MasterCacher.Instance.GetMaster<MemberMessage>()
				.Where(m => m.member_id == UserService.User.oshimen_id)
				.Where(m => m.type == MemberMessageAppointment);

			// With no matching messages, ElementAt(0) throws ArgumentOutOfRangeException.
			var message = messages.ElementAt(UnityEngine.Random.Range(0, messages.Count()));
			scheduleNotification(triggerInSeconds, message.body, localPushType.Appointment, false);
		}

		private void scheduleNotification(int triggerInSeconds, string message, localPushType type, bool repeat)
		{
			// A missing localized title becomes an empty string, so the notification is still
			// scheduled.
			string title = ScriptLocalization.Get(pushTitleTerm) ?? string.Empty;
			var manager = UTNotifications.Manager.Instance;
			if (!repeat)
			{
				manager.ScheduleNotification(triggerInSeconds, title, message, (int)type);
			}
			else
			{
				// The same value serves as both the first delay and the repeat interval.
				manager.ScheduleNotificationRepeating(triggerInSeconds, triggerInSeconds, title, message, (int)type, null);
			}
		}
	}
}

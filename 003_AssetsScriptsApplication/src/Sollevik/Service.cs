/*
 * Keeps one instance per service interface in a static dictionary that all methods share. Two
 * methods that Unity runs on load register the action log and push services. GetService builds any
 * other known service on its first request and caches it, so later calls return the same instance.
 * Object finds or creates a game object named SollevikSDKGameObject and returns its ServiceObject
 * component.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Sollevik.Services;

namespace Sollevik
{
	public class Service
	{
		/// <summary>
		/// Cached component; it is reset only through the getter's checks.
		/// </summary>
		private static ServiceObject _object;

		private static Dictionary<Type, object> services;

		[RuntimeInitializeOnLoadMethod]
		private static void initActionLogService()
		{
			// Either initializer may run first, so each one creates the dictionary if it is
			// missing.
			if (null == services) {
				services = new Dictionary<Type, object>();
			}
			// Dictionary.Add throws if the key is already present, so each registration must run
			// only once.
			services.Add(typeof(IActionLogService), new ActionLogService());
		}

		[RuntimeInitializeOnLoadMethod]
		private static void initPushService()
		{
			if (null == services) {
				services = new Dictionary<Type, object>();
			}
			services.Add(typeof(IPushService), new PushService());
		}

		/// <summary>
		/// SDK Object 取得
		/// </summary>
		///
		/// <returns>SDK Object</returns>
		public static MonoBehaviour Object {
			get {
				// ゲームオブジェクトの検索
				GameObject go = GameObject.Find("SollevikSDKGameObject");
				// Lookup is by name, so any object with this name is reused.
				if (null == go) {
					go = new GameObject("SollevikSDKGameObject");
					// Outside play mode the object is not kept across scene loads.
					if (Application.isPlaying) {
						UnityEngine.Object.DontDestroyOnLoad(go);
					}
					_object = go.AddComponent<ServiceObject>();
				}
				// Handles an object that was found by name while _object is still unset, so the
				// getter never returns null.
				if (null == _object) {
					// オブジェクトの取得失敗
					_object = go.AddComponent<ServiceObject>();
				}
				return _object;
			}
		}

		public static T GetService<T>()
		{
			if (null == services) {
				services = new Dictionary<Type, object>();
			}

			Type type = typeof(T);
			object classObject =  null;
			// Cached instances are returned without a cast check beyond the unboxing cast.
			if (services.ContainsKey(type)) {
				return (T)services[type];
			}
			// Any unlisted type leaves classObject null; that null is cached, so every later call
			// for that type also returns null.
			if (type == typeof(IPlatform)) {
				classObject = new global::Sollevik.Services.Platform();
			} else if (type == typeof(IAuthorizationService)) {
				classObject = new global::Sollevik.Services.AuthorizationService();
			} else if (type == typeof(ITermsService)) {
				classObject = new global::Sollevik.Services.TermsService();
			} else if (type == typeof(IPurchaseService)) {
				classObject = new global::Sollevik.Services.PurchaseService();
			} else if (type == typeof(IAgreementService)) {
				classObject = new global::Sollevik.Services.AgreementService();
			} else if (type == typeof(IInheritCodeService)) {
				classObject = new global::Sollevik.Services.InheritCodeService();
			} else if (type == typeof(IAgeVerificationService)) {
				classObject = new global::Sollevik.Services.AgeVerificationService();
			} else if (type == typeof(IWalletService)) {
				classObject = new global::Sollevik.Services.WalletService();
			}
			services.Add(type, classObject);
			return (T)classObject;
		}
	}
}

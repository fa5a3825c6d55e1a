/*
 * Android implementation of IPlatform that keeps the current session and credential in memory. It
 * sends permission checks and requests to a Java service class, and their results come back
 * through static events on PermissionHandler. Init must run first so that a PermissionHandler
 * object exists to receive them. GetGuid, GetLanguage and GetStore read the stored session, so
 * they throw until SetSession has been called.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Sollevik.Services
{
	public class Platform : IPlatform
    {
		private Session session;
		public Platform() {}

		public void SetSession(Session session){
			this.session = session;
		}

		public Credential credential { get; set;}

		public void Init() {
			// Reuses an object with this name if one exists, so repeated Init calls do not create
			// duplicates; it is reparented under Service.Object either way.
			GameObject me = GameObject.Find ("PermissionHandler");
			if (me == null) {
				me = new GameObject ("PermissionHandler");
				// DontDestroyOnLoad is only allowed in play mode.
				if (Application.isPlaying) {
					UnityEngine.Object.DontDestroyOnLoad (me);
				}
				me.AddComponent<PermissionHandler> ();
			}
			me.transform.parent = Service.Object.transform;
		}

		public Session GetSession() {
			return session;
		}

		public string GetGuid() {
			return session.Guid;
		}

		public string GetLanguage() {
			return session.Lang;
		}

		public string GetStore() {
			return session.Store;
		}

		public string GetAppVersion() {
			// Comes from the bundled SDK config, not from the session.
			return SdkConfig.Config.Version;
		}

		public string GetCountry() {
			string ret = string.Empty;
		
			return ret;
		}

		public void hasPermission(Permission[] permissions, Action<PermissionRequest[]> onResult) {
			PermissionHandler.didCheck += onResult;
			List<string> permissionList = new List<string> ();
			foreach(Permission permission in permissions){
				// Example: a value whose name is CAMERA becomes "android.permission.CAMERA", so
				// value names must match the Android constant names.
				permissionList.Add ("android.permission." + permission.ToString());
			}
			using(var Service = new AndroidJavaClass("jp.sollevik.sdkcore.unity.services.PermissionService"))
			{
				Service.CallStatic("hasPermission", new object[] { permissionList.ToArray() });
			}
		}

		public void requestPermission(Permission[] permissions, Action<PermissionRequest> onResult) {
			PermissionHandler.clearDelegate ();
			// The handler is subscribed before the Java call, so an early result is not missed.
			PermissionHandler.didRequest += onResult;
			List<string> permissionList = new List<string> ();
			foreach(Permission permission in permissions){
				permissionList.Add ("android.permission." + permission.ToString());
			}
			using(var Service = new AndroidJavaClass("jp.sollevik.sdkcore.unity.services.PermissionService"))
			{
				Service.CallStatic("requestPermission", new object[] { permissionList.ToArray() });
			}
		}
    }
}

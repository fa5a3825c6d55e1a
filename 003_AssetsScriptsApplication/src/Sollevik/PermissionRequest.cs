/*
 * Pairs an Android permission string with a result flag; the permission property converts between
 * the enum and the prefixed string that the JSON carries.
 */
using System;
using JsonFx;
using System.Collections.Generic;

namespace Sollevik {
	public class PermissionRequest {
		// Variables
		[JsonName("permission")]
		public string permissionStr;
		private Permission _permission;
		[JsonName("result")]
		public bool result;

		public Permission permission{
			get{
				if(permissionStr == null && _permission == Permission.NONE){
					return Permission.NONE;
				}
				try{
					// Substring(19) strips the 19-character "android.permission." prefix, so
					// "android.permission.CAMERA" becomes "CAMERA", which Enum.Parse accepts only
					// as an exact member name; null, short or unknown strings throw and give NONE.
					_permission = (Permission)Enum.Parse(typeof(Permission), permissionStr.Substring(19));
				}catch{
					return Permission.NONE;
				}
				return _permission;
			}
			set{
				// Reset
				if(value == Permission.NONE){
					permissionStr = null;
				}else{
					permissionStr = "android.permission."+value.ToString ();
					this._permission = value;
				}
			}
		}

		public PermissionRequest(Permission p, bool r){
			_permission = p;
			this.permissionStr = "android.permission."+_permission.ToString();
			result = r;
		}

		public PermissionRequest(){}

		/// <summary>
		/// Builds one request per permission, each with result true; an empty array gives an empty
		/// array.
		/// </summary>
		public static PermissionRequest[] makeResults(Permission[] permissions){
			List<PermissionRequest> mReqs = new List<PermissionRequest>();
			foreach(Permission p in permissions){
				PermissionRequest mReq = new PermissionRequest (p, true);
				mReqs.Add (mReq);
			}
			return mReqs.ToArray ();
		}
	}
}

/*
 * Builds a cached "os;model;version" string from SystemInfo; each part is computed once, stripped
 * of characters outside an allowed set, and joined with semicolons.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Assets.Scripts.Application.Web {
	public static class UserAgent {
		
		static string deviceOs		= null;
		static string deviceModel	= null;
		static string deviceVersion	= null;

		static string ua			 = null;

		public static string UA {
			get {
				if(ua == null) {
					// Inside the class, +-. is a range from '+' to '.', so ',' and '-' also
					// survive; ';' is removed, so the separators stay unambiguous.
					Regex r = new Regex("[^0-9a-zA-Z!#$%&'+-.^_`|~/\\[\\] ]");
					var args = (new string[]{ DeviceOs, DeviceModel, DeviceVersion })
						.Select(x => r.Replace(x, string.Empty));
					ua = args.Aggregate((a, b) => a + ";" + b);
				}
				return ua;
			}
		}

		public static string DeviceOs {
			get {
				if(deviceOs == null) {
					var os = SystemInfo.operatingSystem;
					var splited = os.Split(' ');
					if(splited.Length > 0) {
						// E.g. "Android OS 9.0.1" gives "android".
						deviceOs = splited[0].ToLower();
					} else {
						deviceOs = "unknown";
					}
				}
				return deviceOs;
			}
		}

		public static string DeviceModel {
			get {
				if(deviceModel == null) {
					deviceModel = SystemInfo.deviceModel;
				}
				return deviceModel;
			}
		}

		public static string DeviceVersion {
			get {
				if(deviceVersion == null) {
					// Needs a dot after the first digits, e.g. "Android OS 9.0.1" gives "9.0.1",
					// while a bare "12" gives ".".
					var matched = Regex.Match(SystemInfo.operatingSystem, @"([0-9]+\.[\.0-9]+)");
					if(matched.Success) {
						deviceVersion = matched.Value;
					} else {
						deviceVersion = ".";
					}
				}
				return deviceVersion;
			}
		}
	}
}

/*
 * Per-build settings asset with nested distribution, build-situation and API sections, reached
 * through a lazily cached static Instance. Instance first tries Resources.Load at
 * Boot/BuildInfomation and, if no asset exists, caches a fresh default instance, so it never
 * returns null; OverWrite swaps the cached object for later callers.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Build
{
	//ビルド毎の設定を読み込む
	public class BuildInfomation : ScriptableObject
	{
		const string SavePath = "Boot/BuildInfomation";
		private static BuildInfomation instance;

		public static BuildInfomation Instance
		{
			get
			{
				var that = instance;
				if(that == null) {
					that = Resources.Load<BuildInfomation>(SavePath);
					instance = that;
				}
				// Runs only when the Resources lookup failed; the default instance is cached too,
				// so the load is not retried on later calls.
				if(that == null) {
					that = CreateInstance<BuildInfomation>();
					instance = that;
				}
				return that;
			}
		}

		public static void OverWrite(BuildInfomation bi) {
			instance = bi;
		}

		[Serializable]
		public class HockeyAppConfig
		{
			public string AppId = string.Empty;
			public string PackageId = string.Empty;
			public string ServerUrl = string.Empty;
			public string Secret = string.Empty;
		}

		[Serializable]
		public class ApiInfomation
		{
			public string Domain;
			public string S3Uri;
		}

		[Serializable]
		public class BuildSituation
		{
			public bool IsDevelopment;		//開発機のビルドだった場合 必ず true に成る
			public Branch Branch			= Branch.Master;
			public BuildEnvironment Environment	= BuildEnvironment.Development;
			public string Number		= "private";
			public string Version		= "0.0.0";
			public string Date			= string.Empty;

			public override string ToString()
			{
				// An empty Date means today; otherwise DateTime.Parse reads it with the current
				// culture. Branch is cut with Take(3) and Environment with Substring(0, 3), so the
				// defaults give "Mas-Dev-private-" followed by month/day.
				var date = string.IsNullOrEmpty(Date) ? DateTime.Today : DateTime.Parse(Date);
				string ofs = date.ToString ("MM/dd");
				return new string (Branch.ToString().Take(3).ToArray())
					+ "-" + Environment.ToString().Substring (0, 3)
					+ "-" + Number
					+ "-" + ofs;
			}
		}

		//アプリの設定
		public HockeyAppConfig HockeyApp	= new HockeyAppConfig();
		public BuildSituation Build			= new BuildSituation();
		public ApiInfomation Api			= new ApiInfomation();
	}
}

using UnityEngine;

namespace Assets.Scripts.Build
{

	/// <summary>
	/// エディター上でビルドする際の各種変数を読み込む
	/// </summary>
	public class EditorBuildInfomation : ScriptableObject
	{
		static EditorBuildInfomation instance;
		const string SavePath = "EditorBuildInfomation.asset";
		const string SaveDir = "Assets/";

		/// <summary>
		/// プッシュ通知を有効にするか
		/// </summary>
		public bool EnablePushNotifier	= true;

		/// <summary>
		/// iOS用のTeam ID
		/// </summary>
		public string TeamId;

		/// <summary>
		/// iOS用のプロビジョニングファイル名
		/// </summary>
		public string ProvisioningProfile;

		/// <summary>
		/// iOS用の署名
		/// </summary>
		public string CodeSignIdentity;

		/// <summary>
		/// Creates an instance with field defaults on first access and returns that same one
		/// afterwards.
		/// </summary>
		public static EditorBuildInfomation Instance {
			get {
				return instance ?? (instance = CreateInstance<EditorBuildInfomation>());
			}
		}
	}

}

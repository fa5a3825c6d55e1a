/*
 * Holds one passive skill's display data: its index, whether it is acquired, its description, and
 * the level and awakening needed to reach it.
 */
namespace Assets.Scripts.Application
{
	/// <summary>
	/// パッシブスキル詳細情報
	/// </summary>
	public struct CardPassiveSkillDetails
	{
		/// <summary>パッシブスキルインデックス</summary>
		public int index;
		/// <summary>獲得済み</summary>
		public bool isGet;
		/// <summary>説明</summary>
		public string description;
		/// <summary>取得に必要なレベル</summary>
		public long conditionLevel;
		/// <summary>開示に必要な覚醒</summary>
		public CardAwakening conditionAwakening;

		/// <summary>
		/// Copies each argument into its matching field unchanged.
		/// </summary>
		public CardPassiveSkillDetails(int a_index, bool a_isGet, string a_description, long a_conditionLevel, CardAwakening a_conditionAwakening)
		{
			index = a_index;
			isGet = a_isGet;
			description = a_description;
			conditionLevel = a_conditionLevel;
			conditionAwakening = a_conditionAwakening;			
		}	
	}
}

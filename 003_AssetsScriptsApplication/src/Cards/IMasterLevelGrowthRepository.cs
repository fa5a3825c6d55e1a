namespace Assets.Scripts.Application.Cards {
    /// <summary>
    /// マスタ：キャラレベル成長成長値テーブルのリポジトリ
    /// </summary>
    public interface IMasterLevelGrowthRepository {
        /// <summary>
        /// IDによるエンティティの取得
        /// </summary>
        /// <param name="groupId">グループID</param>
        /// <returns>エンティティ</returns>
        MasterLevelGrowthGroup GetGroupById(long groupId);
    }
}

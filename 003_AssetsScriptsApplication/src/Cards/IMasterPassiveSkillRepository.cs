namespace Assets.Scripts.Application.Cards {
    /// <summary>
    /// マスタ：パッシブスキルテーブルのリポジトリ
    /// </summary>
    public interface IMasterPassiveSkillRepository {
        /// <summary>
        /// スキルIDによるエンティティの取得
        /// </summary>
        /// <param name="skillId">スキルID</param>
        /// <returns>エンティティ</returns>
        MasterPassiveSkill GetBySkillId(long skillId);
    }
}

namespace Assets.Scripts.Application
{
    /// <summary>
    /// A user card's active skill and passive skills as the skill page shows them
    /// (MasterUtil.GetCardSkillStatus).
    /// </summary>
    public class CardSkillStatus
    {
        public long activeSkillID;
        public string activeSkillName;
        public string activeSkillDescription;
        public long activeSkillLevel;
        public long activeSkillMaxLevel;
        public long activeSkillExp;
        public long nextActiveSkillExp;
        public float remainActiveSkillExpRatio;
        public long passiveSkillID1;
        public string passiveSkillDescription1;
        public long passiveSkillID2;
        public string passiveSkillDescription2;
        public long scoreAttribute;
    }
}

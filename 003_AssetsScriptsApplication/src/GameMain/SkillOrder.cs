namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// One step of a skill run: a search that fills the target list, or an effect coroutine that
    /// acts on it, for the skill cell in behaviour.
    /// </summary>
    public class SkillOrder
    {
        public bool isEffectAction;
        public SkillCellBehaviour behaviour;
        public SeachAction searchAction;
        public EffectAction effectAction;

        public void InitializeSearchAction(SeachAction action)
        {
            this.searchAction = action;
        }

        public void InitializeEffectAction(EffectAction action)
        {
            this.effectAction = action;
        }
    }
}

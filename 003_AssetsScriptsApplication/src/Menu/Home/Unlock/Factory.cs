/*
 * Builds an unlock condition for an UnlockType: Level and Item get the check string, Beginner uses
 * only the name, and an unknown type is logged and yields null.
 */
namespace Assets.Scripts.Application.Menu.Home.Unlock
{
    using UnityEngine;

    public static class Factory
    {
        public static IUnlockCondition Create(UnlockType type, string name, string checkStr = "")
        {
            IUnlockCondition unlockCondition = null;
            switch (type)
            {
                case UnlockType.Level:
                    unlockCondition = new UnlockConditionLevel(checkStr, name);
                    break;
                case UnlockType.Item:
                    unlockCondition = new UnlockConditionItem(checkStr, name);
                    break;
                case UnlockType.Beginner:
                    unlockCondition = new UnlockConditionBeginner(name);
                    break;
                // The null result is kept in the caller's list; ShowUnlockDialog logs such entries
                // and skips them.
                default:
                    Debug.LogErrorFormat("invalid unlock type:{0}", type.ToString());
                    break;
            }
            return unlockCondition;
        }
    }
}

/*
 * Describes an unlock condition that is queried for its display and unlock state and its name, and
 * supports checks.
 */
namespace Assets.Scripts.Application.Menu.Home.Unlock
{
    public interface IUnlockCondition
    {
        bool IsDisplay();
        bool IsUnlock();
        void SetDisplay();
        string GetName();
        void DeleteCheck();
    }
}

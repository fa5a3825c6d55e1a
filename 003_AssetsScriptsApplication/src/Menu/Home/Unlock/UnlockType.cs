/*
 * Kinds of unlock condition: Level, Item or Beginner.
 */
namespace Assets.Scripts.Application.Menu.Home.Unlock
{
    public enum UnlockType
    {
        Level,
        Item,
        Beginner,
    }
}

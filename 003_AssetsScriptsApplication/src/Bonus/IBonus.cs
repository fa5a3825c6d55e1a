using Assets.Scripts.Application.Menu.Icon.Contents;

namespace Assets.Scripts.Application.Bonus
{
    /// <summary>
    /// A bonus of any kind, as Factory.Create gives it.
    /// </summary>
    public interface IBonus
    {
        IBonusParams Params { get; }

        string GetName();

        IContents ToIcon();

        /// <summary>
        /// Returns null when this bonus is not of type T.
        /// </summary>
        T As<T>() where T : class;
    }
}

/*
 * Empty class: it has no fields and only a parameterless constructor.
 */
namespace Assets.Scripts.Application.Bonus
{
    public class NoMaster
    {
        public NoMaster()
        {
        }
    }
}

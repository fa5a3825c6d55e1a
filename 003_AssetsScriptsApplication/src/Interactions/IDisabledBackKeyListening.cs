/*
 * Represents disabled back-key listening, which a caller ends by calling Restore.
 */
namespace Assets.Scripts.Application.Interactions
{
    public interface IDisabledBackKeyListening
    {
        void Restore();
    }
}

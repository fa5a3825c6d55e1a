/*
 * Interface for a scene text element whose string is replaced through SetText.
 */
namespace Assets.Scripts.Application.Adventure.UI {
    /// <summary>
    /// シーンでのテキスト.
    /// </summary>
    public interface ISceneText {
        void SetText(string s);
    }
}

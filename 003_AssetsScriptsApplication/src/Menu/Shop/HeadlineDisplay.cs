/*
 * Shows a localized headline in a UI Text while the component is enabled, and empties and hides it
 * while disabled. Activate and Deactivate only toggle enabled, which drives that through Unity's
 * OnEnable and OnDisable. The text is looked up by the serialized label through I2 Localization's
 * LocalizationManager.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
		public class HeadlineDisplay : MonoBehaviour
		{
				[SerializeField]
				Text headline;

				[SerializeField]
				string label = string.Empty;

				void Awake()
				{
						ClearHeadline();
				}

				/// <summary>
				/// Unity runs OnEnable before Start, so on the first enable the text is set twice
				/// with the same result.
				/// </summary>
				void Start()
				{
						SetupHeadline();
				}

				void OnEnable()
				{
						// Outside play mode the Text is left as it is.
						if (!UnityEngine.Application.isPlaying) {
								return;
						}
						SetupHeadline();
				}

				void OnDisable()
				{
						if (!UnityEngine.Application.isPlaying) {
								return;
						}
						ClearHeadline();
				}

				void ClearHeadline()
				{
						if (headline != null) {
								headline.enabled = false;
								headline.text = string.Empty;
						}
				}

				void SetupHeadline()
				{
						if (headline != null) {
								headline.text = GetTextByLabel(label);
								headline.enabled = true;
						}
				}

				static string GetTextByLabel(string label)
				{
						string val;
						// An empty label or an unknown term yields an empty string, so the Text is
						// then enabled but blank.
						return (!string.IsNullOrEmpty(label) && LocalizationManager.TryGetTermTranslation(label, out val)) ? val : string.Empty;
				}

				public void Activate()
				{
						enabled = true;
				}

				public void Deactivate()
				{
						enabled = false;
				}
		}
}

using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Switches between a skill display and a no-skill message. Setting MasterSkill.Empty hides the
	/// display and shows the message. Any other skill fills in its name, description and icon
	/// sprite, shows the display and hides the message.
	/// </summary>
	public class SkillPane : MonoBehaviour
	{
		[SerializeField]
		private SkillDisplay skillDisplay;

		[SerializeField]
		private Text textForNoSkill;

		private readonly ReactiveProperty<MasterSkill> skill = new ReactiveProperty<MasterSkill>();

		private void Awake()
		{
			skill.Subscribe(x => {
				       // Compared with MasterSkill.Empty by equality. Only that value counts as
				       // having no skill.
				       if (x == MasterSkill.Empty)
				       {
					       if (skillDisplay != null)
					       {
						       skillDisplay.Hide();
					       }

					       if (textForNoSkill != null)
					       {
						       textForNoSkill.enabled = true;
					       }
				       }
				       else
				       {
					       if (skillDisplay != null)
					       {
						       skillDisplay.SetName(x.Name);
						       skillDisplay.SetDescription(x.Description);
						       skillDisplay.SetIconSpriteName(x.IconSpriteName);
						       skillDisplay.Show();
					       }

					       if (textForNoSkill != null)
					       {
						       textForNoSkill.enabled = false;
					       }
				       }
			       })
				.AddTo(this);
		}

		public void SetSkill(MasterSkill value)
		{
			skill.Value = value;
		}
	}
}

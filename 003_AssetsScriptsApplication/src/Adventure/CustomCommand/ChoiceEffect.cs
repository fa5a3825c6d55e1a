/*
 * Script command that shows a one-off effect for the choice the player has made in the scenario.
 * DoCommand asks the model for the current choice index and its choice type, then picks the
 * Kirameki or Tokimeki controller from the manager. It sets that controller's point value, shows
 * it, plays a sound and marks the effect as played on the model. Wait then holds the script until
 * the page is skipped or input is triggered, hides the controller and lets the script go on.
 */
using Assets.Scripts.Application.Adventure.UI;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class ChoiceEffect : AdvCommand
    {
        public ChoiceEffect(StringGridRow row, CustomCommandManager manager) : base(row)
        {
            Manager = manager;
            IsWait = false;
        }

        private CustomCommandManager Manager { get; set; }
        private ChoiceEffectController CurrentController { get; set; }
        private bool IsWait { get; set; }

        public override void DoCommand(AdvEngine engine)
        {
            ChoiceEffectController choiceEffectController = GetController();

            if (choiceEffectController == null)
            {
                return;
            }

            CurrentController = choiceEffectController;

            ShowChoiceEffect();

            IsWait = true;
        }

        public override bool Wait(AdvEngine engine)
        {
            // IsWait is set only after DoCommand found a controller, so when there is none Wait
            // returns false at once.
            if (IsWait)
            {
                if (IsWaitingInput(engine))
                {
                    return true;
                }

                HideChoiceEffect();
                IsWait = false;
            }
            // This is false on both paths: either nothing was shown, or the effect has just been
            // hidden.
            return IsWait;
        }

        private bool IsWaitingInput(AdvEngine engine)
        {
            if (engine.Page.CheckSkip())
            {
                return false;
            }

            if (engine.UiManager.IsInputTrig)
            {
                return false;
            }

            return true;
        }

        private ChoiceEffectController GetController()
        {
            AdventureModel model = Manager.SceneController.Model;

            if (model == null)
            {
                return null;
            }

            // The model flag limits the effect to one showing per model, even if the command runs
            // again.
            if (model.IsPlayedChoiceEffect)
            {
                return null;
            }

            int currentChoicedIndex = model.CurrentChoicedIndex;

            // An index of 0 counts as no current choice, so no controller is picked and nothing is
            // shown.
            if (currentChoicedIndex == 0)
            {
                return null;
            }

            switch (model.GetScenarioChoiceType(currentChoicedIndex))
            {
                case AdventureModel.ChoiceType.Kirameki:
                    return Manager.KiramekiUpController;
                case AdventureModel.ChoiceType.Tokimeki: 
					return Manager.TokimekiUpController;
            }

            return null;
        }

        private void ShowChoiceEffect()
        {
            if (CurrentController == null)
            {
                return;
            }

            AdventureModel model = Manager.SceneController.Model;

            if (model == null)
            {
                return;
			}

            int currentChoicedIndex = model.CurrentChoicedIndex;

            if (currentChoicedIndex == 0)
            {
                return;
            }

            // The value is read again at show time and handed to the controller as its point
            // amount.
            long value = model.GetScenarioChoiceValue(currentChoicedIndex);

            CurrentController.SetUpPoint(value);
            CurrentController.gameObject.SetActive(true);

            Sound.Instance.PlaySE("main_0083_se_00");
            model.IsPlayedChoiceEffect = true;
		}

        private void HideChoiceEffect()
        {
            if (CurrentController == null)
            {
                return;
            }

            CurrentController.gameObject.SetActive(false);
        }
    }
}

/*
 * Routes tutorial entry to the InitializeRuleState of the tutorial that matches the stage id
 * passed in. It turns on ToggleCommonDialogCamera for every id, then, only for ids 3 to 14,
 * switches to the matching tutorial's state; ids outside that range change no state. Every one of
 * these namespaces is imported and each has its own InitializeRuleState, so a bare name would be
 * ambiguous, and each call names its tutorial namespace.
 */
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial10;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial11;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial12;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial13;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial14;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial3;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial4;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial5;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial6;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial7;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial8;
using Assets.Scripts.Application.GameMain.Tutorial.Tutorial9;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialEnterState : TutorialStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            // Unboxing needs a boxed long: a boxed int throws InvalidCastException, and null
            // throws NullReferenceException.
            var stageId = (long)obj;
            // Set before the range check, so it is on even for ids that lead to no state change.
            GameMainManager.GetInstance().ToggleCommonDialogCamera = true;
            if (stageId <= 14 && stageId >= 3)
            {
                // Case n leads to tutorial n+3. For example, stage 7 gives 4 and Tutorial7. Cases
                // 0 to 11 cover every id in range, so no default is reached.
                switch (stageId - 3)
                {
                    case 0:
                        ChangeState<Tutorial3.InitializeRuleState>(null);
                        break;
                    case 1:
                        ChangeState<Tutorial4.InitializeRuleState>(null);
                        break;
                    case 2:
                        ChangeState<Tutorial5.InitializeRuleState>(null);
                        break;
                    case 3:
                        ChangeState<Tutorial6.InitializeRuleState>(null);
                        break;
                    case 4:
                        ChangeState<Tutorial7.InitializeRuleState>(null);
                        break;
                    case 5:
                        ChangeState<Tutorial8.InitializeRuleState>(null);
                        break;
                    case 6:
                        ChangeState<Tutorial9.InitializeRuleState>(null);
                        break;
                    case 7:
                        ChangeState<Tutorial10.InitializeRuleState>(null);
                        break;
                    case 8:
                        ChangeState<Tutorial11.InitializeRuleState>(null);
                        break;
                    case 9:
                        ChangeState<Tutorial12.InitializeRuleState>(null);
                        break;
                    case 10:
                        ChangeState<Tutorial13.InitializeRuleState>(null);
                        break;
                    case 11:
                        ChangeState<Tutorial14.InitializeRuleState>(null);
                        break;
                }
            }
        }
    }
}

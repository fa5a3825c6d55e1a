/*
 * Two highlight steps for this tutorial, each filling the inherited targetList with fixed cells
 * from the shared DiscGridController and then passing that list to its swipe state,
 * FirstSwipeState or SwipeState03.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    //  ハイライト状態、ステップ１
    public class FirstHighlightState : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            // Clearing first stops a repeated InitializeTarget call from appending a second copy
            // of the same cells.
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            // Five cells in a straight run: first index 2 through 6, with the second index fixed
            // at 4.
            targetList.Add(controller.GetCellByIndex(2, 4));
            targetList.Add(controller.GetCellByIndex(3, 4));
            targetList.Add(controller.GetCellByIndex(4, 4));
            targetList.Add(controller.GetCellByIndex(5, 4));
            targetList.Add(controller.GetCellByIndex(6, 4));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<FirstSwipeState>(targetList);
        }
    }


    //  ハイライト状態、ステップ２
    public class HighlightState03 : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            // Three cells in a line: second index 5 down to 3, at first index 1.
            targetList.Add(controller.GetCellByIndex(1, 5));
            targetList.Add(controller.GetCellByIndex(1, 4));
            targetList.Add(controller.GetCellByIndex(1, 3));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<SwipeState03>(targetList);
        }
    }
}

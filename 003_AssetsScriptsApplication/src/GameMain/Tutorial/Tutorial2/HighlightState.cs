/*
 * Two highlight steps of this tutorial each pick fixed cells from the shared DiscGridController
 * into the inherited targetList, and StepNextState hands that list on: HighlightState02 to
 * SwipeState02, HighlightState03 to SwipeState03.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    //  ハイライト状態、ステップ１
    public class HighlightState02 : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            // Three cells turning a corner: the first index drops from 3 to 2 at second index 6,
            // then the second index drops from 6 to 5.
            targetList.Add(controller.GetCellByIndex(3, 6));
            targetList.Add(controller.GetCellByIndex(2, 6));
            targetList.Add(controller.GetCellByIndex(2, 5));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<SwipeState02>(targetList);
        }
    }

    // ハイライト状態、ステップ２
    public class HighlightState03 : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            // Seven cells in a U: first index 5 to 3 at second index 3, second index 3 to 1 at
            // first index 3, then first index 3 back to 5 at second index 1.
            targetList.Add(controller.GetCellByIndex(5, 3));
            targetList.Add(controller.GetCellByIndex(4, 3));
            targetList.Add(controller.GetCellByIndex(3, 3));
            targetList.Add(controller.GetCellByIndex(3, 2));
            targetList.Add(controller.GetCellByIndex(3, 1));
            targetList.Add(controller.GetCellByIndex(4, 1));
            targetList.Add(controller.GetCellByIndex(5, 1));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<SwipeState03>(targetList);
        }
    }
}

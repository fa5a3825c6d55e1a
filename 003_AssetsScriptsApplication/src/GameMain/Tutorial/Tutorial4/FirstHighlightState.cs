/*
 * One highlight step that puts three cells in a line into targetList (first index 3 to 5 at second
 * index 4) and then passes that list to FirstSwipeState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial4
{
    //  ハイライト状態、ステップ１
    public class FirstHighlightState : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(controller.GetCellByIndex(3, 4));
            targetList.Add(controller.GetCellByIndex(4, 4));
            targetList.Add(controller.GetCellByIndex(5, 4));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<FirstSwipeState>(targetList);
        }
    }
}

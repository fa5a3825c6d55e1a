/*
 * One highlight step that puts three corner cells into targetList (first index 2 to 1 at second
 * index 6, then second index 6 to 5) and passes the list to FirstSwipeState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial7
{
    //  ハイライト状態、ステップ１
    public class FirstHighlightState : TutorialHighlightState
    {
        // ターゲット初期化
        public override void InitializeTarget()
        {
            targetList.Clear();
            DiscGridController controller = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(controller.GetCellByIndex(2, 6));
            targetList.Add(controller.GetCellByIndex(1, 6));
            targetList.Add(controller.GetCellByIndex(1, 5));
        }

        // 次の状態にする
        public override void StepNextState()
        {
            ChangeState<FirstSwipeState>(targetList);
        }
    }
}

/*
 * Background gimmick whose Initialize stores the base data and then sets its Type to
 * BGGimmickType.Jerry.
 */
namespace Assets.Scripts.Application.GameMain
{
    public class Jerry : BGGimmickBase
    {
        public override void Initialize(int positionX, int positionY, int param1, int param2, int param3)
        {
            base.Initialize(positionX, positionY, param1, param2, param3);
            Type = BGGimmickType.Jerry;
        }
    }
}

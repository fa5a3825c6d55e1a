/*
 * Records a tap as a colorType and an x, y position, and declares a callback that takes a
 * SkillOrder.
 */
namespace Assets.Scripts.Application.GameMain
{
	public struct TapHistory
	{
		public ColorType colorType;
		public int x, y;
	}

	public delegate void SeachAction(SkillOrder order);
}

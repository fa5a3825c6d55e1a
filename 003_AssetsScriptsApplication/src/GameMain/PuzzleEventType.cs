/*
 * Three int-backed kinds of puzzle event, numbered from zero.
 */
namespace Assets.Scripts.Application.GameMain
{
	public enum PuzzleEventType : int
	{
		DropCell       = 0,
		ChangePopRatio = 1,
		TransformCell  = 2,
	}
}

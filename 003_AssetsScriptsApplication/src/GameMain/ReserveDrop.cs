/*
 * Mutable value type grouping a color, a cell type and three integer parameters.
 */
namespace Assets.Scripts.Application.GameMain
{
	public struct ReserveDrop
	{
		public ColorType colorType;
		public CellController.CellType cellType;
		public int param1;
		public int param2;
		public int param3;
	}
}

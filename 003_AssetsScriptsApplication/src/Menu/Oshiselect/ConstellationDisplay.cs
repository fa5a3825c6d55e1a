/*
 * A text display that shows a Constellation's name through TextDisplayBase.SetText.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class ConstellationDisplay : TextDisplayBase
	{
		public ConstellationDisplay()
		{
		}

		public void SetConstellation(Constellation value)
		{
			SetText(ConvertToString(value));
		}

		private static string ConvertToString(Constellation source)
		{
			return source.ToString();
		}
	}
}

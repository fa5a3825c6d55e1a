/*
 * Formats a birthday as a date string and shows it through SetText.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect {

	/// <summary>
	/// 生年月日表示を管理する
	/// </summary>
	public class BirthdateDisplay : TextDisplayBase {

		public BirthdateDisplay() {
		}

		public void SetBirthday( System.DateTime value ) {
			this.SetText( ConvertToString( value ) );
		}

		private static string ConvertToString( System.DateTime source ) {
			// For example, March 7, 1995 becomes 1995/03/07; each slash takes the current
			// culture's date separator.
			return source.ToString( "yyyy/MM/dd" );
		}

	}

}

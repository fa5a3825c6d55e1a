/*
 * Switches between the total and current-season buttons by activating one button's GameObject and
 * deactivating the other's.
 */
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect {

	/// <summary>
	/// ディアポイント種類切り替えボタンを管理する
	/// </summary>
	public class ButtonToSwitchDearPoint : ButtonToSwitchDearPointBase {

		public ButtonToSwitchDearPoint() {
		}

		protected override void StartToDisplayTotal( UIButton buttonOfTotal, UIButton buttonOfCurrentSeason ) {
			// Each button is null-checked on its own, so a missing button is skipped while the
			// other is still switched.
			if( null != buttonOfTotal ) {
				buttonOfTotal.gameObject.SetActive( true );
			}
			if( null != buttonOfCurrentSeason ) {
				buttonOfCurrentSeason.gameObject.SetActive( false );
			}
		}

		/// <summary>
		/// This mirrors StartToDisplayTotal with the two active states swapped.
		/// </summary>
		protected override void StartToDisplayCurrentSeason( UIButton buttonOfTotal, UIButton buttonOfCurrentSeason ) {
			if( null != buttonOfTotal ) {
				buttonOfTotal.gameObject.SetActive( false );
			}
			if( null != buttonOfCurrentSeason ) {
				buttonOfCurrentSeason.gameObject.SetActive( true );
			}
		}

	}

}

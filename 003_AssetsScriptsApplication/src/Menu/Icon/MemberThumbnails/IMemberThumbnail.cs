/*
 * Member thumbnail view: its texture loader and name repository are injected through the Use
 * methods rather than a constructor, and clicks arrive as Unit events.
 */
using System;
using Assets.Scripts.Application.Menu.Oshiselect;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	public interface IMemberThumbnail
	{
		void UseTextureLoader(IMemberThumbnailTextureLoader textureLoader);

		void UseMemberMasterRepository(IMemberMasterRepository memberMasterRepository);

		void Show();
		void Hide();

		void SetMemberId(long value);

		/// <summary>
		/// Total and current-season dear points are set separately, and each Show method picks
		/// which one is displayed.
		/// </summary>
		void SetDearPointOfTotal(long value);
		void SetDearPointOfCurrentSeason(long value);

		void ShowDearPointOfTotal();
		void ShowDearPointOfCurrentSeason();

		void SetNumberOfContents(long value);

		void ShowOshiIcon();
		void HideOshiIcon();
		
		void ShowSelectionIcon();
		void HideSelectionIcon();

		void ShowNewIcon();
		void HideNewIcon();

		/// <summary>
		/// Texture memory is handled through this explicit pair of allocate and free calls.
		/// </summary>
		void AllocateTextureSpace();
		void FreeTextureSpace();

		IObservable<Unit> ObserveClicked();
	}
}

/*
 * Shows a card texture and a row of rarity stars. The first `rarity` stars are shown with a sprite
 * chosen by the card's awakening level, and the rest are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Awakening
{
	public class AwakeningCardController : MonoBehaviour
	{
		[SerializeField]
		private RawImage					cardImage;

		// 覚醒用の星表示情報
		[SerializeField]
		private Sprite							starSpriteNormal;
		[SerializeField]
		private Sprite							starSpriteKirameki;
		[SerializeField]
		private Sprite							starSpriteTokimeki;
		/// <summary>
		/// Pairs a star image with an optional effect object; either one may be left unassigned,
		/// and Set skips whichever is null.
		/// </summary>
		[System.Serializable]
		public class StarObject
		{
			public Image							image;
			public GameObject						effect;
            public void Set( bool enable, Sprite sprite )
			{
				if ( this.image != null )
				{
					this.image.sprite = sprite;
					this.image.gameObject.SetActive( enable );
				}
				if ( this.effect != null )
				{
					this.effect.SetActive( enable );
				}
            }
		}
		/// <summary>
		/// Order matters here: each star's index is compared with the rarity to decide whether it
		/// shows.
		/// </summary>
		public	StarObject[]					stars;


		/// <summary>
		/// カードサムネイルをセットします
		/// </summary>
		public	void	SetCard( Texture cardTexture, long rarity, CardAwakening awakening )
		{
			// カードサムネイルを設定
			if ( this.cardImage != null )
			{
				this.cardImage.texture = cardTexture;
			}

			// 覚醒、レアリティの星を表示
			// 星の画像を覚醒度に応じて切り替え
			var sprite = this.starSpriteNormal;
			// Any awakening value other than the two handled cases keeps the normal sprite.
			switch ( awakening )
			{
				case CardAwakening.Kirameki:	sprite = this.starSpriteKirameki;	break;
				case CardAwakening.Tokimeki:	sprite = this.starSpriteTokimeki;	break;
			}
			long idx = 0;
			foreach ( var star in this.stars )
			{
				if ( star != null ) 
				{
					// Example: with rarity 3 and five stars, indices 0 to 2 are shown and 3 to 4
					// are hidden. A null entry still takes up its index.
					star.Set( idx < rarity, sprite ); 
				}
				idx ++;
			}
		}
	}
}

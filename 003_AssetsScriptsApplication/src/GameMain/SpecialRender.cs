/*
 * Shows a special piece with its colour's cell sprite and a turn number, passing the count on to
 * the shared turn-count display.
 */
using Holoville.HOTween;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain {
	/// <summary>
	/// 特殊ピース用のアニメーション再生クラス
	/// </summary>
	public class SpecialRender : GimmickRenderBase {

		[SerializeField]
		private SpriteRenderer image;

		[SerializeField]
		GimmickTurnCountController count;

		public void InitBaseImage(ColorType col)
		{
			image.sprite = GameMainManager.GetInstance().ResourceManager.GetCellSprite(col);
		}

		public void InitializeCount(int count) {
			this.count.InitialzieCount (count);
		}
	}
}

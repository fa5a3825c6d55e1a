/*
 * Shows a locked cell; its only setup is taking the colour's cell sprite from the shared resource
 * manager.
 */
using Holoville.HOTween;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain {
	public class LockRender : GimmickRenderBase {

		[SerializeField]
		SpriteRenderer image;

		public void InitBaseImage(ColorType col)
		{
			image.sprite = GameMainManager.GetInstance().ResourceManager.GetCellSprite(col);
		}
	}
}

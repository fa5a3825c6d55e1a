/*
 * Banner button that ignores pointer-up and click when the pointer moved more than limitMove from
 * the press point; with the default 20, a 25-unit drag does nothing.
 */
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIBannerButton : UIButton
{
	[SerializeField]
	private float limitMove = 20f;

	public override void OnPointerUp(PointerEventData eventData)
	{
		if ((eventData.position - eventData.pressPosition).magnitude > this.limitMove)
		{
			return;
		}
		base.OnPointerUp(eventData);
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if ((eventData.position - eventData.pressPosition).magnitude > this.limitMove)
		{
			return;
		}
		base.OnPointerClick(eventData);
	}
}

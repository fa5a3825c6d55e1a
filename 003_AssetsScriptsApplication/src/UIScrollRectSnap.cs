/*
 * A ScrollRect that pulls its content toward the nearest child slot each frame once the user has
 * let go and velocity has dropped. It assumes every child shares the first child's size along the
 * scroll axis. Drag callbacks toggle isDrag to suspend snapping. GetCurrentItem maps the content
 * offset to a child index, and MoveToNodeIndex starts a coroutine that lerps the content to a
 * child's slot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIScrollRectSnap : ScrollRect
{
	private const float POWER = 20.0f;

	private RectTransform _rectTransform;
	private RectTransform _childRectTransform;

	public bool isDrag { get; private set; }

	float Velocity
	{
		get { return vertical ? velocity.y : velocity.x; }
	}

	// AnchoredPosition
	float AnchoredPosition
	{
		get { return vertical ? content.anchoredPosition.y : content.anchoredPosition.x; }
		set {
			if (vertical)
			{
				// Writing the position zeroes the other axis.
				content.anchoredPosition = new Vector2(0, value);
			}
			else {
				content.anchoredPosition = new Vector2(value, 0);
			}
		}
	}

	// スクロールする子供のTransform
	RectTransform ChildRectTransform
	{
		get
		{
			// The first child's RectTransform is cached and used as the slot size for all
			// children.
			if (_childRectTransform == null && content.childCount > 0)
			{
				_childRectTransform = content.GetChild(0).GetComponent<RectTransform>();
			}
			return _childRectTransform;
		}
	}

	// 子供の大きさ(幅は含まず)
	float ChildScale
	{
		get
		{
			if (ChildRectTransform == null) return 0.0f;
			return vertical ? ChildRectTransform.sizeDelta.y : ChildRectTransform.sizeDelta.x;
		}
	}

	// 子供の数
	int ChildCount
	{
		get { return content.childCount; }
	}

	void Update()
	{
		// ドラッグ中はスナップさせない
		if (isDrag || Velocity > 200.0f) return;

		// Offset 480 with size 300 leaves remainder 180. That is over half a slot, so the content
		// moves toward 600; at 420 the remainder of 120 pulls it back toward 300.
		var remainder = AnchoredPosition % ChildScale;

		// Offsets at or below 1 snap straight to the first slot.
		if (AnchoredPosition <= 1.0f)
		{
			AnchoredPosition = 0f;
		}

		// The offset is clamped so it never passes the last child's slot.
		if (AnchoredPosition >= ChildScale * (content.childCount - 1))
		{
			AnchoredPosition = ChildScale * (content.childCount - 1);
		}

		if (remainder > ChildScale / 2)
		{
			float TargetPos = ChildScale * (AnchoredPosition > 0.0f ? 1 : -1);

			// Each frame closes a POWER × deltaTime fraction of the gap, easing into the slot.
			AnchoredPosition += (TargetPos - remainder) * Time.deltaTime * POWER;
		}
		else
		{
			AnchoredPosition -= remainder * Time.deltaTime * POWER;
		}
	}

	/// <summary>
	/// ドラッグ開始
	/// </summary>
	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		isDrag = true;
	}

	/// <summary>
	/// ドラッグ終了
	/// </summary>
	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		isDrag = false;
	}

	/// <summary>
	/// 現在表示している子供を取得
	/// </summary>
	public GameObject GetCurrentItem()
	{
		if (content.childCount == 0) return null;

		// Adding half a slot rounds to the nearest child; for example, (420 + 150) / 300 = 1.9
		// gives index 1.
		int currentIndex = Mathf.FloorToInt((AnchoredPosition + ChildScale / 2) / ChildScale);
		return content.GetChild(currentIndex).gameObject;
	}

	/// <summary>
	/// ノードを指定して移動
	/// </summary>
	public void MoveToNodeIndex(int index, float moveTime)
	{
		if (ChildCount == 0) return;

		if (index >= ChildCount)
		{
			Debug.LogErrorFormat("index out of range. {0}/{1}.", index, ChildCount - 1);
			return;
		}

		Vector2 offsetPos = Vector2.zero;

		if (vertical)
		{
			// The slot offset is index × size; for example, index 2 with size 300 gives 600.
			offsetPos.y = ChildScale * index;
		}
		else
		{
			offsetPos.x = ChildScale * index;
		}

		StartCoroutine(MoveToTarget(offsetPos, moveTime));
	}

	/// <summary>
	/// targetの位置まで移動
	/// </summary>
	public IEnumerator MoveToTarget(Vector2 target, float moveTime)
	{
		var now = content.anchoredPosition;

		// 移動が必要な時のみコルーチンを動かす
		if (now != target)
		{
			float t = 0;
			// A moveTime of zero or less skips the loop and jumps straight to the target.
			while (t < moveTime)
			{
				t += Time.deltaTime;
				content.anchoredPosition = Vector2.Lerp(now, target, t / moveTime);
				yield return YieldCache.WaitForEndOfFrame;
			}

			// Setting the target exactly at the end guarantees it is reached whatever the last
			// frame's step was.
			content.anchoredPosition = target;
		}
	}
}

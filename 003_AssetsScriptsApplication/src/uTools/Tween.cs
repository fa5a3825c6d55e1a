/*
 * Concrete tweens built on uTween<T>. Each OnUpdate maps a factor to from + factor * (to - from)
 * and applies the result to a float, an anchored position, a size delta, a local scale, a text
 * label or a bare Vector3. Each static Begin gets the component from uTweener.Begin and seeds
 * value, from, to and delay. For a zero or negative duration, Begin samples the end state at once
 * and disables the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
	public class uTweenFloat : uTween<float>
	{
      /// <summary>
      /// Only value is written; for example, from 10 to 20 at factor 0.25 gives 12.5.
      /// </summary>
      protected override void OnUpdate(float factor, bool isFinished) { value = from + factor * (to - from); }
		public static uTweenFloat Begin (GameObject go, float from, float to, float duration, float delay)
		{
			uTweenFloat comp = uTweener.Begin<uTweenFloat>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.delay = delay;

			// A non-positive duration jumps straight to the end: Sample is called with factor 1
			// and the finished flag, then the component is disabled.
			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

	[AddComponentMenu("uTools/Tween/Tween Position(uTools)")]
	public class uTweenPosition : uTween<Vector3> {
		RectTransform mRectTransform;
		public UnityEngine.RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent <RectTransform>(); return mRectTransform; } }
		/// <summary>
		/// Reading and writing value goes straight to anchoredPosition, so comp.value = from in
		/// Begin moves the object before the first update.
		/// </summary>
		public override Vector3 value { get { return cachedRectTransform.anchoredPosition; } set { cachedRectTransform.anchoredPosition = value; } }
		protected override void OnUpdate (float factor, bool isFinished)
		{
			this.value = from + factor * (to - from);
		}

		public static uTweenPosition Begin (GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
		{
			uTweenPosition comp = uTweener.Begin<uTweenPosition> (go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			// Duration is assigned again here after uTweener.Begin received it, as in uTweenScale
			// but not in the other tweens.
			comp.duration = duration;
			comp.delay = delay;

			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

	[AddComponentMenu("uTools/Tween/Tween Width(uTools)")]
	public class uTweenRect : uTween <Vector2> {
		RectTransform mRectTransform;
		public RectTransform cacheRectTransform { get { if(mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

		protected override void OnUpdate(float factor, bool isFinished) { 
			this.value = from + factor * (to - from);
			// value is not overridden in this class, so sizeDelta changes only here and not when
			// Begin sets value.
			cacheRectTransform.sizeDelta = this.value;
		}

		public static uTweenRect Begin (RectTransform go, Vector2 from, Vector2 to, float duration, float delay)
		{
			uTweenRect comp = uTweener.Begin<uTweenRect> (go.gameObject, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.delay = delay;

			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

	[AddComponentMenu("uTools/Tween/Tween Scale(uTools)")]
	public class uTweenScale : uTween<Vector3> {
		RectTransform mRectTransform;
		public RectTransform cachedRectTransform { get { if(mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

		/// <summary>
		/// value maps to localScale, so setting it in Begin rescales the object immediately.
		/// </summary>
		public override Vector3 value { get { return cachedRectTransform.localScale; } set { cachedRectTransform.localScale = value; } }
		protected override void OnUpdate (float factor, bool isFinished)
		{
			this.value = from + factor * (to - from);
		}
		
		public static uTweenScale Begin (GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
		{
			uTweenScale comp = uTweener.Begin<uTweenScale> (go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.duration = duration;
			comp.delay = delay;

			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

	[AddComponentMenu("uTools/Tween/Tween Text(uTools)")]
	public class uTweenText : uTween<float> {

		Text mText;
		public Text cacheText { get { if (mText == null) mText = GetComponent <Text>(); return mText; } }
		public int digits;
		/// <summary>
		/// The parameter named value is the factor and shadows the value property. For example,
		/// from 0 to 100 at factor 0.333 with digits 1 gives "33.3". digits must lie between 0 and
		/// 15 or Math.Round throws, and ToString uses the current culture.
		/// </summary>
		protected override void OnUpdate(float value, bool isFinished) { cacheText.text = System.Math.Round(from + value * (to - from), digits).ToString(); }

		public static uTweenText Begin (Text label,  float from, float to, float duration, float delay)
		{
			uTweenText comp = uTweener.Begin<uTweenText> (label.gameObject, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.delay = delay;

			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

	public class uTweenVector3 : uTween<Vector3>
	{
		protected override void OnUpdate(float factor, bool isFinished)
		{
			// As in uTweenFloat, only value is written; nothing in this class applies it to a
			// transform.
			this.value = from + factor * (to - from);
		}

		public static uTweenVector3 Begin(GameObject go, Vector3 from, Vector3 to, float duration, float delay)
		{
			uTweenVector3 comp = uTweener.Begin<uTweenVector3>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.delay = delay;

			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}

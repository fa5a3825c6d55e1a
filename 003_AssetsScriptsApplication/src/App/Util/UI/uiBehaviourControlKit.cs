/*
 * Animates a UI element in and out when its active state changes, driving up to six channels
 * (anchored position, size, rotation, scale, RGB color and alpha) with HOTween. Setting active or
 * calling SetActive starts In or Out, and each enabled setting tweens a progress value between 0
 * and 1 on its own holder. Each tween update is routed by SendMessage to the channel's update
 * method, which maps the progress through the setting's curve and lerps between its from and to
 * values. Color and alpha both write color, which is multiplied by baseColor and pushed down to
 * child renderers and nested kits. Tween ids are the GameObject instance id plus a channel name,
 * so Stop can kill them by id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using Holoville.HOTween;

namespace App.Util.UI
{

[RequireComponent (typeof(RectTransform))]
[RequireComponent (typeof(CanvasRenderer))]
public class uiBehaviourControlKit : MonoBehaviour
{
	/// <summary>
	/// Options shared by every channel; only the from and to values differ between the subclasses.
	/// </summary>
	[System.Serializable]
	public class ValueToSetting
	{
		[SerializeField]
		private bool m_Enabled;

		[SerializeField]
		private AnimationCurve m_Curve = AnimationCurve.Linear (0f, 0f, 1f, 1f);

		[SerializeField]
		private EaseType m_Ease;

		[SerializeField]
		private LoopType m_Loop;

		[SerializeField]
		private float m_Delay;

		[SerializeField]
		private float m_Time = 1f;

		/// <summary>
		/// When true, a run starts from the progress the channel last reached instead of 0 (In) or
		/// 1 (Out), so reversing midway continues from where the element stands.
		/// </summary>
		[SerializeField]
		private bool m_InitValueNow;

		/// <summary>
		/// When true, the duration scales with the distance in progress, so a partial run is
		/// proportionally shorter.
		/// </summary>
		[SerializeField]
		private bool m_ValueRateTime;

		/// <summary>
		/// When true, from is overwritten with the element's current value when a run starts, and
		/// it keeps that value for later runs.
		/// </summary>
		[SerializeField]
		private bool m_InitFromNow;

		[SerializeField]
		public UnityEvent onStartEvent;

		[SerializeField]
		public UnityEvent onCompleteEvent;

		public bool enabled { get { return m_Enabled; }	set { m_Enabled = value; } }
		public AnimationCurve curve { get { return m_Curve; } set { m_Curve = value; } }
		public EaseType ease { get { return m_Ease; } set { m_Ease = value; } }
		public LoopType loop { get { return m_Loop; } set { m_Loop = value; } }
		public float delay { get { return m_Delay; } set { m_Delay = value; } }
		public float time { get { return m_Time; } set { m_Time = value; } }
		public bool initValueNow { get { return m_InitValueNow; } set { m_InitValueNow = value; } }
		public bool valueRateTime { get { return m_ValueRateTime; } set { m_ValueRateTime = value; } }
		public bool initFromNow { get { return m_InitFromNow; } set { m_InitFromNow = value; } }
	}

	/// <summary>
	/// Endpoints for RectTransform.anchoredPosition; in both directions the element travels from
	/// 'from' toward 'to'.
	/// </summary>
	[System.Serializable]
	public class MoveSetting : ValueToSetting
	{
		[SerializeField]
		private Vector2 m_From = Vector2.zero;

		[SerializeField]
		private Vector2 m_To = Vector2.zero;

		public Vector2 from { get { return m_From; } set { m_From = value; } }
		public Vector2 to { get { return m_To; } set { m_To = value; } }
	}

	/// <summary>
	/// Endpoints for the element's full rect size, read and written through rectTransformSize.
	/// </summary>
	[System.Serializable]
	public class SizeSetting : ValueToSetting
	{
		[SerializeField]
		private Vector2 m_From = Vector2.zero;

		[SerializeField]
		private Vector2 m_To = Vector2.zero;

		public Vector2 from { get { return m_From; } set { m_From = value; } }
		public Vector2 to { get { return m_To; } set { m_To = value; } }
	}

	[System.Serializable]
	public class RotationSetting : ValueToSetting
	{
		[SerializeField]
		private Vector3 m_From = Vector3.zero;

		[SerializeField]
		private Vector3 m_To = Vector3.zero;

		public Vector3 from { get { return m_From; } set { m_From = value; } }
		public Vector3 to { get { return m_To; } set { m_To = value; } }
	}

	/// <summary>
	/// Defaults to one so an enabled but unedited setting leaves the scale unchanged.
	/// </summary>
	[System.Serializable]
	public class ScaleSetting : ValueToSetting
	{
		[SerializeField]
		private Vector3 m_From = Vector3.one;

		[SerializeField]
		private Vector3 m_To = Vector3.one;

		public Vector3 from { get { return m_From; } set { m_From = value; } }
		public Vector3 to { get { return m_To; } set { m_To = value; } }
	}

	[System.Serializable]
	public class ColorSetting : ValueToSetting
	{
		[SerializeField]
		private Color m_From = Color.white;

		[SerializeField]
		private Color m_To = Color.white;

		public Color from { get { return m_From; } set { m_From = value; } }
		public Color to { get { return m_To; } set { m_To = value; } }
	}

	/// <summary>
	/// The setters clamp to 0..1 like the inspector Range does; the value becomes the alpha of
	/// color.
	/// </summary>
	[System.Serializable]
	public class FadeSetting : ValueToSetting
	{
		[Range(0f, 1f)]
		[SerializeField]
		private float m_From = 1f;

		[Range(0f, 1f)]
		[SerializeField]
		private float m_To = 1f;

		public float from { get { return m_From; } set { m_From = Mathf.Clamp01 (value); } }
		public float to { get { return m_To; } set { m_To = Mathf.Clamp01 (value); } }
	}

	/// <summary>
	/// None plays nothing; In plays only on activation; Out plays only on deactivation; InOut plays
	/// both.
	/// </summary>
	public enum ActionType
	{
		None,
		In,
		InOut,
		Out
	}

	private string m_GameObjectId;
	/// <summary>
	/// Cached lazily and used as the prefix of every tween id this component creates.
	/// </summary>
	public string gameObjectId { get { return m_GameObjectId ?? (m_GameObjectId = base.gameObject.GetInstanceID ().ToString ()); } }

	private RectTransform m_RectTransform;
	public RectTransform rectTransform { get { return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform> ()); } }

	private CanvasRenderer m_CanvasRenderer;
	public CanvasRenderer canvasRenderer { get { return m_CanvasRenderer ?? (m_CanvasRenderer = GetComponent<CanvasRenderer> ()); } }

	private CanvasRenderer[] m_CanvasRendererChilds;
	public CanvasRenderer[] canvasRendererChilds
	{
		get
		{
			GetComponentsInChildrenColor ();
			return m_CanvasRendererChilds;
		}
	}

	private uiBehaviourControlKit[] m_UiBehaviourControlKitChilds;
	public uiBehaviourControlKit[] uiBehaviourControlKitChilds
	{
		get
		{
			GetComponentsInChildrenColor ();
			return m_UiBehaviourControlKitChilds;
		}
	}

	/// <summary>
	/// Builds both child caches on first use only; once both arrays exist, later hierarchy changes
	/// are not picked up.
	/// </summary>
	private void GetComponentsInChildrenColor()
	{
		if (m_CanvasRendererChilds == null || m_UiBehaviourControlKitChilds == null)
		{
			var canvasRenderers = new List<CanvasRenderer> ();
			var uiBehaviourControlKits = new List<uiBehaviourControlKit> ();
			SetListComponentsInChildrenColor (transform, canvasRenderers, uiBehaviourControlKits);
			m_CanvasRendererChilds = canvasRenderers.ToArray ();
			m_UiBehaviourControlKitChilds = uiBehaviourControlKits.ToArray ();
		}
	}

	/// <summary>
	/// Depth-first walk. A child with its own kit is recorded and not descended into, since that
	/// kit colors its own subtree through baseColor; any other child contributes its
	/// CanvasRenderer, if it has one, and is searched further.
	/// </summary>
	private void SetListComponentsInChildrenColor(Transform transform, List<CanvasRenderer> canvasRenderers, List<uiBehaviourControlKit> uiBehaviourControlKits)
	{
		if (transform == null || canvasRenderers == null || uiBehaviourControlKits == null)
		{
			return;
		}

		for (int i = 0, childCount = transform.childCount; i < childCount; i++)
		{
			var child = transform.GetChild(i);

			if (child == null)
			{
				continue;
			}

			var ukit = child.GetComponent<uiBehaviourControlKit> ();

			if (ukit != null)
			{
				uiBehaviourControlKits.Add (ukit);
			}
			else
			{
				var cr = child.GetComponent<CanvasRenderer> ();

				if (cr != null)
				{
					canvasRenderers.Add (cr);
				}

				SetListComponentsInChildrenColor (child, canvasRenderers, uiBehaviourControlKits);
			}
		}
	}

	[SerializeField]
	private bool m_UseGraphicColor;
	public bool useGraphicColor { get { return m_UseGraphicColor; } set { m_UseGraphicColor = value; } }

	private Graphic m_Graphic;
	public Graphic graphic { get { return m_Graphic ?? (m_Graphic = GetComponent<Graphic> ()); } }

	/// <summary>
	/// Tint received from a parent kit; multiplied with color in SetColor.
	/// </summary>
	private Color m_BaseColor = Color.white;
	public Color baseColor
	{
		get
		{
			return m_BaseColor;
		}
		set
		{
			if (m_BaseColor != value)
			{
				m_BaseColor = value;
				SetColor ();
			}
		}
	}

	/// <summary>
	/// This element's own color, written by the color and fade channels.
	/// </summary>
	private Color m_Color = Color.white;
	public Color color
	{
		get
		{
			return m_Color;
		}
		set
		{
			if (m_Color != value)
			{
				m_Color = value;
				SetColor ();
			}
		}
	}

	/// <summary>
	/// Multiplies the two colors componentwise: baseColor (1,1,1,1) times color (1,0.5,0.5,0.5)
	/// gives (1,0.5,0.5,0.5). Nested kits receive the product as their baseColor, so their own
	/// color multiplies on top of it.
	/// </summary>
	private void SetColor()
	{
		var setColor = baseColor * color;

		// With useGraphicColor set and a Graphic present, the color goes to Graphic.color;
		// otherwise it goes straight to the CanvasRenderer.
		if (useGraphicColor && graphic != null)
		{
			graphic.color = setColor;
		}
		else
		{
			canvasRenderer.SetColor (setColor);
		}

		// Childs.
		foreach (var childRenderer in canvasRendererChilds)
		{
			childRenderer.SetColor (setColor);
		}

		foreach (var ukit in uiBehaviourControlKitChilds)
		{
			ukit.baseColor = setColor;
		}
	}

	[SerializeField]
	private bool m_Active;
	/// <summary>
	/// Desired visibility; changing it calls Scan, which plays In or Out.
	/// </summary>
	public bool active { get { return m_Active; } set { if (m_Active != value) { m_Active = value; Scan (); } } }

	/// <summary>
	/// groupAny is never assigned, so it is 0, and a kit left at group 0 answers every group.
	/// </summary>
	[SerializeField]
	private int m_Group = groupAny;
	public int group { get { return m_Group; } set { m_Group = value; } }

	[SerializeField]
	private ActionType m_ActionType = ActionType.InOut;
	public ActionType actionType { get { return m_ActionType; } set { m_ActionType = value; } }

	private RectTransform m_RectTransformParent;
	private RectTransform rectTransformParent { get { return m_RectTransformParent ?? (m_RectTransformParent = rectTransform.parent.GetComponent<RectTransform> ()); } }

	/// <summary>
	/// The part of the rect size that comes from the anchors: parent size times anchor span. A
	/// 400x300 parent with anchors (0,0) to (0.5,1) gives (200,300).
	/// </summary>
	private Vector2 rectTransformSizeBase
	{
		get
		{
			var size = rectTransformParent.rect.size;
			var anchors = rectTransform.anchorMax - rectTransform.anchorMin;
			return new Vector2 (size.x * anchors.x, size.y * anchors.y);
		}
	}

	/// <summary>
	/// Real size is sizeDelta plus the anchor part; with the base (200,300) above, setting
	/// (250,300) stores a sizeDelta of (50,0).
	/// </summary>
	public Vector2 rectTransformSize { get { return rectTransform.sizeDelta + rectTransformSizeBase; } set { rectTransform.sizeDelta = value - rectTransformSizeBase; } }

	public static readonly int groupAny;

	[SerializeField]
	private MoveSetting m_MoveIn = new MoveSetting ();
	public MoveSetting moveIn { get { return m_MoveIn ?? (m_MoveIn = new MoveSetting ()); } }

	[SerializeField]
	private MoveSetting m_MoveOut = new MoveSetting ();
	public MoveSetting moveOut { get { return m_MoveOut ?? (m_MoveOut = new MoveSetting ()); } }
	private static readonly string moveName = "Move";
	/// <summary>
	/// Last progress reached by the move channel; read when initValueNow is set. The other channels
	/// keep their own value fields the same way.
	/// </summary>
	private float moveValue = startValue;

	[SerializeField]
	private SizeSetting m_SizeIn = new SizeSetting ();
	public SizeSetting sizeIn { get { return m_SizeIn ?? (m_SizeIn = new SizeSetting ()); } }

	[SerializeField]
	private SizeSetting m_SizeOut = new SizeSetting ();
	public SizeSetting sizeOut { get { return m_SizeOut ?? (m_SizeOut = new SizeSetting ()); } }
	private static readonly string sizeName = "Size";
	private float sizeValue = startValue;

	[SerializeField]
	private RotationSetting m_RotationIn = new RotationSetting ();
	public RotationSetting rotationIn { get { return m_RotationIn ?? (m_RotationIn = new RotationSetting ()); } }

	[SerializeField]
	private RotationSetting m_RotationOut = new RotationSetting ();
	public RotationSetting rotationOut { get { return m_RotationOut ?? (m_RotationOut = new RotationSetting ()); } }
	private static readonly string rotationName = "Rotation";
	private float rotationValue = startValue;

	[SerializeField]
	private ScaleSetting m_ScaleIn = new ScaleSetting ();
	public ScaleSetting scaleIn { get { return m_ScaleIn ?? (m_ScaleIn = new ScaleSetting ()); } }

	[SerializeField]
	private ScaleSetting m_ScaleOut = new ScaleSetting ();
	public ScaleSetting scaleOut { get { return m_ScaleOut ?? (m_ScaleOut = new ScaleSetting ()); } }
	private static readonly string scaleName = "Scale";
	private float scaleValue = startValue;

	[SerializeField]
	private ColorSetting m_ColorIn = new ColorSetting ();
	public ColorSetting colorIn { get { return m_ColorIn ?? (m_ColorIn = new ColorSetting ()); } }

	[SerializeField]
	private ColorSetting m_ColorOut = new ColorSetting ();
	public ColorSetting colorOut { get { return m_ColorOut ?? (m_ColorOut = new ColorSetting ()); } }
	private static readonly string colorName = "Color";
	private float colorValue = startValue;

	[SerializeField]
	private FadeSetting m_FadeIn = new FadeSetting ();
	public FadeSetting fadeIn { get { return m_FadeIn ?? (m_FadeIn = new FadeSetting ()); } }

	[SerializeField]
	private FadeSetting m_FadeOut = new FadeSetting ();
	public FadeSetting fadeOut { get { return m_FadeOut ?? (m_FadeOut = new FadeSetting ()); } }
	private static readonly string fadeName = "Fade";
	private float fadeValue = startValue;

	[HideInInspector]
	public float prop;

	/// <summary>
	/// A new holder is made for each run, so channels running together never share a progress
	/// value.
	/// </summary>
	private class ValueHolder
	{
		public float prop;
	}

	private static readonly float startValue = 0f;

	private static readonly float endValue = 1f;

	/// <summary>
	/// The state In or Out was last played for; Scan compares it with active.
	/// </summary>
	private bool activeSelf;

	/// <summary>
	/// Stop clears activeSelf on disable, so re-enabling an active element replays In.
	/// </summary>
	private void OnEnable()
	{
		Scan ();
	}

	private void OnDisable()
	{
		Stop ();
	}

	private void OnDestroy()
	{
		Stop ();
	}

	private void Scan()
	{
		if (active != activeSelf)
		{
			SetActive (active);
		}
	}

	/// <summary>
	/// activeSelf is set before active so that the active setter's Scan sees both equal and does
	/// not call back in here.
	/// </summary>
	public void SetActive(bool value)
	{
		if (value != activeSelf)
		{
			activeSelf = value;
			active = value;

			if (activeSelf)
			{
				In ();
			}
			else
			{
				Out ();
			}
		}
	}

	/// <summary>
	/// This kit reacts if either group is groupAny or they match, and the call is always passed on
	/// to the nested kits, which each check it themselves. With setGroup 2, a kit in group 3 is
	/// skipped but its children are still visited.
	/// </summary>
	public void SetActive(bool value, int setGroup)
	{
		bool call = false;

		if (setGroup == uiBehaviourControlKit.groupAny)
		{
			call = true;
		}
		else if (group == uiBehaviourControlKit.groupAny)
		{
			call = true;
		}
		else if (group == setGroup)
		{
			call = true;
		}

		if (call)
		{
			SetActive (value);
		}

		foreach (var ukit in uiBehaviourControlKitChilds)
		{
			ukit.SetActive (value, setGroup);
		}
	}

	/// <summary>
	/// Runs every enabled In channel, raising progress from 0 toward 1.
	/// </summary>
	private void In()
	{
		switch (actionType)
		{
		case ActionType.In:
		case ActionType.InOut:
			break;
		default:
			return;
		}

		if (moveIn.enabled)
		{
			var name = GetName (moveName);
			// Completes any tween still running under this channel's id before the new one starts.
			HOTween.Complete (name);
			// With initValueNow, a move interrupted at progress 0.4 restarts from 0.4 and not from
			// 0.
			var from = moveIn.initValueNow ? moveValue : startValue;
			if (moveIn.initFromNow) moveIn.from = rectTransform.anchoredPosition;
			ValueTo (name, moveIn, from, endValue, "MoveInUpdate");
		}

		if (sizeIn.enabled)
		{
			var name = GetName (sizeName);
			HOTween.Complete (name);
			var from = sizeIn.initValueNow ? sizeValue : startValue;
			if (sizeIn.initFromNow) sizeIn.from = rectTransformSize;
			ValueTo (name, sizeIn, from, endValue, "SizeInUpdate");
		}

		if (rotationIn.enabled)
		{
			var name = GetName (rotationName);
			HOTween.Complete (name);
			var from = rotationIn.initValueNow ? rotationValue : startValue;
			if (rotationIn.initFromNow) rotationIn.from = rectTransform.localRotation.eulerAngles;
			ValueTo (name, rotationIn, from, endValue, "RotationInUpdate");
		}

		if (scaleIn.enabled)
		{
			var name = GetName (scaleName);
			HOTween.Complete (name);
			var from = scaleIn.initValueNow ? scaleValue : startValue;
			if (scaleIn.initFromNow) scaleIn.from = rectTransform.localScale;
			ValueTo (name, scaleIn, from, endValue, "ScaleInUpdate");
		}

		if (colorIn.enabled)
		{
			var name = GetName (colorName);
			HOTween.Complete (name);
			var from = colorIn.initValueNow ? colorValue : startValue;
			// The three-argument Color constructor sets alpha to 1; the color channel never reads
			// alpha, so fade stays independent.
			if (colorIn.initFromNow) colorIn.from = new Color(color.r, color.g, color.b);
			ValueTo (name, colorIn, from, endValue, "ColorInUpdate");
		}

		if (fadeIn.enabled)
		{
			var name = GetName (fadeName);
			HOTween.Complete (name);
			var from = fadeIn.initValueNow ? fadeValue : startValue;
			if (fadeIn.initFromNow) fadeIn.from = color.a;
			ValueTo (name, fadeIn, from, endValue, "FadeInUpdate");
		}
	}

	/// <summary>
	/// Mirror of In: progress falls from 1 to 0, and the Out update methods swap from and to so the
	/// element still moves from 'from' toward 'to'.
	/// </summary>
	private void Out()
	{
		switch (actionType)
		{
		case ActionType.InOut:
		case ActionType.Out:
			break;
		default:
			return;
		}

		if (moveOut.enabled)
		{
			var name = GetName (moveName);
			HOTween.Complete (name);
			var from = moveOut.initValueNow ? moveValue : endValue;
			if (moveOut.initFromNow) moveOut.from = rectTransform.anchoredPosition;
			ValueTo (name, moveOut, from, startValue, "MoveOutUpdate");
		}

		if (sizeOut.enabled)
		{
			var name = GetName (sizeName);
			HOTween.Complete (name);
			var from = sizeOut.initValueNow ? sizeValue : endValue;
			if (sizeOut.initFromNow) sizeOut.from = rectTransformSize;
			ValueTo (name, sizeOut, from, startValue, "SizeOutUpdate");
		}

		if (rotationOut.enabled)
		{
			var name = GetName (rotationName);
			HOTween.Complete (name);
			var from = rotationOut.initValueNow ? rotationValue : endValue;
			if (rotationOut.initFromNow) rotationOut.from = rectTransform.localRotation.eulerAngles;
			ValueTo (name, rotationOut, from, startValue, "RotationOutUpdate");
		}

		if (scaleOut.enabled)
		{
			var name = GetName (scaleName);
			HOTween.Complete (name);
			var from = scaleOut.initValueNow ? scaleValue : endValue;
			if (scaleOut.initFromNow) scaleOut.from = rectTransform.localScale;
			ValueTo (name, scaleOut, from, startValue, "ScaleOutUpdate");
		}

		if (colorOut.enabled)
		{
			var name = GetName (colorName);
			HOTween.Complete (name);
			var from = colorOut.initValueNow ? colorValue : endValue;
			if (colorOut.initFromNow) colorOut.from = new Color(color.r, color.g, color.b);
			ValueTo (name, colorOut, from, startValue, "ColorOutUpdate");
		}

		if (fadeOut.enabled)
		{
			var name = GetName (fadeName);
			HOTween.Complete (name);
			var from = fadeOut.initValueNow ? fadeValue : endValue;
			if (fadeOut.initFromNow) fadeOut.from = color.a;
			ValueTo (name, fadeOut, from, startValue, "FadeOutUpdate");
		}
	}

	/// <summary>
	/// Jumps each enabled Out channel straight to progress 0 without tweening, which with the
	/// default linear curve is that setting's 'to' value.
	/// </summary>
	private void SetOutTo()
	{
		switch (actionType)
		{
		case ActionType.InOut:
		case ActionType.Out:
			break;
		default:
			return;
		}

		if (moveOut.enabled)
		{
			MoveOutUpdate (startValue);
		}

		if (sizeOut.enabled)
		{
			SizeOutUpdate (startValue);
		}

		if (rotationOut.enabled)
		{
			RotationOutUpdate (startValue);
		}

		if (scaleOut.enabled)
		{
			ScaleOutUpdate (startValue);
		}

		if (colorOut.enabled)
		{
			ColorOutUpdate (startValue);
		}

		if (fadeOut.enabled)
		{
			FadeOutUpdate (startValue);
		}
	}

	/// <summary>
	/// Clears activeSelf so a later activation replays In, snaps to the Out end state, and then
	/// removes the running tweens. Runs on disable and destroy.
	/// </summary>
	public void Stop()
	{
		activeSelf = false;

		SetOutTo ();

		//このオブジェクトのツイーンを消す
		HOTween.Kill (GetName (moveName));
		HOTween.Kill (GetName (sizeName));
		HOTween.Kill (GetName (rotationName));
		HOTween.Kill (GetName (scaleName));
		HOTween.Kill (GetName (colorName));
		HOTween.Kill (GetName (fadeName));
	}

	/// <summary>
	/// For example, instance id -1234 with "Move" gives "-1234Move".
	/// </summary>
	private string GetName(string suffix)
	{
		return this.gameObjectId + suffix;
	}

	private void ValueTo(string name, ValueToSetting setting, float from, float to, string onupdate)
	{
		// Example: time 2 with progress from 0.25 to 1 lasts 2 * 0.75 = 1.5 seconds; a run whose
		// from equals its to lasts zero seconds.
		var time = setting.valueRateTime ? setting.time * Mathf.Abs(to - from) : setting.time;

		// HOTween tweens the holder's field through the string "prop", so renaming that field
		// breaks every channel.
		var holder = new ValueHolder { prop = from };
		HOTween.To (holder, time,
			new TweenParms ()
			.Id(name)
			.Prop ("prop", to)
			.OnUpdate ((p_callbackData) =>
				{
					// Each run has its own holder, driven from 'from' to 'to'. This is how Out
					// plays backwards from 1 to 0.
					SendMessage (onupdate, holder.prop, SendMessageOptions.DontRequireReceiver);
				})
			.Ease (setting.ease)
			.Delay (setting.delay)
			.OnStart(() =>
				{
					if (setting.onStartEvent != null)
					{
						setting.onStartEvent.Invoke();
					}
				})
			.OnComplete (() =>
				{
					if (setting.onCompleteEvent != null)
					{
						setting.onCompleteEvent.Invoke();
					}

					// Resets prop to 0 after a run.
					prop = 0f;
				}));
	}

	/// <summary>
	/// Records the raw progress for initValueNow, maps it through the curve (a null curve passes it
	/// through) and lerps unclamped, so a curve going outside 0..1 overshoots. With curve(0.5) =
	/// 0.5, from (0,0) and to (100,0) give (50,0).
	/// </summary>
	private void MoveUpdate(AnimationCurve curve, Vector2 start, Vector2 end, float value)
	{
		moveValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		rectTransform.anchoredPosition = Vector2.LerpUnclamped (start, end, value2);
	}

	private void MoveInUpdate(float value)
	{
		MoveUpdate (moveIn.curve, moveIn.from, moveIn.to, value);
	}

	private void MoveOutUpdate(float value)
	{
		// Ends swapped because Out progress runs from 1 down to 0.
		MoveUpdate (moveOut.curve, moveOut.to, moveOut.from, value);
	}

	private void SizeUpdate(AnimationCurve curve, Vector2 start, Vector2 end, float value)
	{
		sizeValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		rectTransformSize = Vector2.LerpUnclamped (start, end, value2);
	}

	private void SizeInUpdate(float value)
	{
		SizeUpdate (sizeIn.curve, sizeIn.from, sizeIn.to, value);
	}

	private void SizeOutUpdate(float value)
	{
		SizeUpdate (sizeOut.curve, sizeOut.to, sizeOut.from, value);
	}

	private void RotationUpdate(AnimationCurve curve, Vector3 start, Vector3 end, float value)
	{
		rotationValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		// The Euler angles are lerped component by component, so 0 to 270 on z passes through 90
		// and 180 rather than turning the short way.
		rectTransform.localRotation = new Quaternion{ eulerAngles = Vector3.LerpUnclamped (start, end, value2) };
	}

	private void RotationInUpdate(float value)
	{
		RotationUpdate (rotationIn.curve, rotationIn.from, rotationIn.to, value);
	}

	private void RotationOutUpdate(float value)
	{
		RotationUpdate (rotationOut.curve, rotationOut.to, rotationOut.from, value);
	}	

	private void ScaleUpdate(AnimationCurve curve, Vector3 start, Vector3 end, float value)
	{
		scaleValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		rectTransform.localScale = Vector3.LerpUnclamped (start, end, value2);
	}

	private void ScaleInUpdate(float value)
	{
		ScaleUpdate (scaleIn.curve, scaleIn.from, scaleIn.to, value);
	}

	private void ScaleOutUpdate(float value)
	{
		ScaleUpdate (scaleOut.curve, scaleOut.to, scaleOut.from, value);
	}

	/// <summary>
	/// Keeps the current alpha so the color and fade channels can run together; each assignment to
	/// color repaints through SetColor.
	/// </summary>
	private void ColorUpdate(AnimationCurve curve, Color start, Color end, float value)
	{
		colorValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		var color_r = Mathf.LerpUnclamped (start.r, end.r, value2);
		var color_g = Mathf.LerpUnclamped (start.g, end.g, value2);
		var color_b = Mathf.LerpUnclamped (start.b, end.b, value2);
		var color_a = color.a;
		color = new Color (color_r, color_g, color_b, color_a);
	}

	private void ColorInUpdate(float value)
	{
		ColorUpdate (colorIn.curve, colorIn.from, colorIn.to, value);
	}

	private void ColorOutUpdate(float value)
	{
		ColorUpdate (colorOut.curve, colorOut.to, colorOut.from, value);
	}	

	/// <summary>
	/// Keeps the current RGB and replaces only alpha.
	/// </summary>
	private void FadeUpdate(AnimationCurve curve, float start, float end, float value)
	{
		fadeValue = value;
		var value2 = curve != null ? curve.Evaluate (value) : value;
		var color_r = color.r;
		var color_g = color.g;
		var color_b = color.b;
		var color_a = Mathf.LerpUnclamped (start, end, value2);
		color = new Color(color_r, color_g, color_b, color_a);
	}

	private void FadeInUpdate(float value)
	{
		FadeUpdate (fadeIn.curve, fadeIn.from, fadeIn.to, value);
	}

	private void FadeOutUpdate(float value)
	{
		FadeUpdate (fadeOut.curve, fadeOut.to, fadeOut.from, value);
	}	
}
}

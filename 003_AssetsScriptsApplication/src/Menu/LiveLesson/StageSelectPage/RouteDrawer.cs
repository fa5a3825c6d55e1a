/*
 * Draws a UI mesh of repeated dot sprites along a straight line from this graphic's position to
 * Target's position, or a single dot when there is no target. The dots can be animated: scale and
 * alpha come from curves over a time that starts later for dots nearer this graphic, so the effect
 * sweeps from the target end back toward this end. PlayAnimationAsObservable advances DeltaTime
 * once per frame and marks the vertices dirty, so OnPopulateMesh rebuilds the mesh each frame.
 * Enabling or disabling clears the animation, so the dots are then drawn unanimated.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.Util;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{

public class RouteDrawer : Graphic
{
	[SerializeField] private Sprite dotSprite;
	[SerializeField] private RectTransform target;
	public Sprite DotSprite
	{
		get { return dotSprite; }
		set { dotSprite = value; SetVerticesDirty(); }
	}
	public RectTransform Target
	{
		get { return target; }
		set { target = value; SetVerticesDirty(); }
	}

	private float interval;
	private float Interval
	{
		get
		{
			// A value is cached only if it is positive. A failed parse or a non-positive constant
			// leaves it at 0, so the constant is read again on every later call.
			if (interval > 0f) return interval;
			float value;
			if (float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.stageSelectRouteInterval), out value))
			{
				interval = value;
			}
			return interval;
		}
	}

	private AnimationParameter Parameter { get; set; }
	private float DeltaTime { get; set; }

	/// <summary>
	/// Values are set in frames and turned into seconds through fps; for example, 30 frames at 30
	/// fps gives 1 second.
	/// </summary>
	[System.Serializable]
	public class AnimationParameter
	{
		[SerializeField, Range(0f, 60f)] float startIntervalTotalFrame;
		[SerializeField, Range(0f, 60f)] float individualFrame;
		[SerializeField, Range(1f, 60f)] float fps = 30f;
		[SerializeField] private AnimationCurve alphaAnimationCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f);
		[SerializeField] private AnimationCurve scaleAnimationCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f);

		public float Fps { get { return fps; } }
		public float StartIntervalTotalSeconds { get { return startIntervalTotalFrame / Fps; } }
		public float IndividualSeconds { get { return individualFrame / Fps; } }
		public float TotalSeconds { get { return StartIntervalTotalSeconds + IndividualSeconds; } }

		public AnimationCurve AlphaAnimationCurve { get { return alphaAnimationCurve; }}
		public AnimationCurve ScaleAnimationCurve { get { return scaleAnimationCurve; }}
	}

	public override Texture mainTexture
	{
		get
		{
			return DotSprite != null ? DotSprite.texture : null;
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		Parameter = null;
	}

	protected override void OnDisable()
	{
		Parameter = null;
		base.OnDisable();
	}

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		vh.Clear();
		if (DotSprite == null) return;

		if (Target == null)
		{
			AddVertices(vh, DotSprite, Vector2.zero, 1f, color);
		}
		else
		{
			var offset = Target.GetWorldPoint() - rectTransform.GetWorldPoint();
			var interval = 0f;
			if (!Mathf.Approximately(offset.magnitude, 0f))
			{
				// Turns the spacing distance into a step along the line. For example, a spacing of
				// 20 over a distance of 100 gives 0.2, placing dots at 0, 0.2, 0.4 and so on, up
				// to at most 1.
				interval = Interval / offset.magnitude;
			}
			if (Mathf.Approximately(interval, 0f))
			{
				// A step of 0 happens when the two points coincide or the spacing is 0. Making it
				// 1.1 runs the loop exactly once, so a single dot is drawn at this graphic's
				// position.
				interval = 1.1f;
			}

			for (var lerp = 0f; lerp <= 1f; lerp += interval)
			{
				float scale = 1f;
				Color color = this.color;
				if(Parameter != null)
				{
					var delta = 1f - lerp;
					// The delay grows toward this end of the line. With a start interval of 1 s
					// and an individual time of 0.5 s, the dot at lerp 0.25 waits 0.75 s; at
					// DeltaTime 1.0 its curve time is (1.0-0.75)/0.5 = 0.5.
					var delay = Parameter.StartIntervalTotalSeconds * delta;
					var time = Mathf.Clamp01((DeltaTime - delay) / Parameter.IndividualSeconds);
					scale = Parameter.ScaleAnimationCurve.Evaluate(time);
					color.a = Parameter.AlphaAnimationCurve.Evaluate(time);
				}
				AddVertices(vh, DotSprite, Vector2.Lerp(Vector2.zero, offset, lerp), scale, color);
			}
		}
	}

	private static void AddVertices(VertexHelper vh, Sprite sprite, Vector2 offset, float scale, Color color)
	{
		if (sprite == null) return;
		var begin = vh.currentVertCount;
		// Pairs each sprite vertex with the UV at the same index.
		var vertices = sprite.vertices.SelectMany((v, i) => new[] {sprite.uv[i]},
		                                          (p, uv) => new {Position = p, UV = uv});
		foreach(var vertex in vertices)
		{
			var v = new Vector3(
				vertex.Position.x * sprite.pixelsPerUnit * scale + offset.x,
				vertex.Position.y * sprite.pixelsPerUnit * scale + offset.y);
			vh.AddVert(v, color, vertex.UV);
		}
		for (int i = 0; i < sprite.triangles.Length; i += 3)
		{
			// Sprite triangle indices count from the sprite's first vertex, so they are shifted by
			// begin to point at this dot's vertices.
			vh.AddTriangle(begin + sprite.triangles[i],
			               begin + sprite.triangles[i + 1],
			               begin + sprite.triangles[i + 2]);
		}
	}

	public void SetupAnimation(AnimationParameter parameter)
	{
		// With DeltaTime at 0, every dot shows its curve value at time 0, which gives the starting
		// frame without playing the animation.
		Parameter = parameter;
		DeltaTime = 0f;
		SetVerticesDirty();
	}

	public IObservable<Unit> PlayAnimationAsObservable(AnimationParameter parameter)
	{
		return Observable.FromCoroutine<Unit>(observer => PlayAnimationCoroutine(observer, parameter));
	}

	private IEnumerator PlayAnimationCoroutine(IObserver<Unit> observer, AnimationParameter parameter)
	{
		if(parameter == null)
		{
			Parameter = null;
			SetVerticesDirty();
			observer.OnNext(Unit.Default);
			observer.OnCompleted();
			yield break;
		}
		// A zero individual time would divide by zero in OnPopulateMesh, so the animation fails
		// instead of running.
		if (Mathf.Approximately(parameter.IndividualSeconds, 0f))
		{
			observer.OnError(new System.ArgumentException("parameter.IndividualSeconds is zero."));
			yield break;
		}
		Parameter = parameter;
		var totalTime = parameter.TotalSeconds;
		DeltaTime = 0f;
		while(DeltaTime < totalTime)
		{
			SetVerticesDirty();
			yield return YieldCache.WaitForEndOfFrame;
			DeltaTime += Time.deltaTime;
		}
		// By now DeltaTime is at least the total time, so every dot's curve time clamps to 1.
		// Parameter stays set afterwards, which keeps that end state drawn.
		SetVerticesDirty();
		observer.OnNext(Unit.Default);
		observer.OnCompleted();
	}
}

}

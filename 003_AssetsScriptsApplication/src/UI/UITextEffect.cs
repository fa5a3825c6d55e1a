/*
 * Animates each character of a Text by rewriting its mesh. ModifyMesh walks the vertex stream six
 * vertices at a time, evaluates position, rotation, scale and colour curves at a time staggered by
 * delay per character, and transforms each quad about the chosen Pivot. Update advances thisTime
 * and dirties the Text, which triggers the rebuild that calls ModifyMesh. Once thisTime passes the
 * span (start time, one curve pass and the stagger), SetAnimeEndMode stops, deactivates or
 * rewinds, then calls onEndAnimation. Modify computes delayMargin, which Update needs for that
 * span.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utage;

namespace Assets.Scripts.Application.UI
{
  [RequireComponent(typeof(Text))]
  public class UITextEffect : UIBehaviour, IMeshModifier
  {
    /// <summary>
    /// Each character is two triangles, six vertices, in the stream; Modify steps in these groups
    /// and reads up to i + 5, so the stream length must be a multiple of six.
    /// </summary>
    private const int CharPolygonNum = 6;

    public enum Pivot
    {
      TopLeft = 0,
      TopCenter,
      TopRight,
      MiddleLeft,
      MiddleCenter,
      MiddleRight,
      BottomLeft,
      BottomCenter,
      BottomRight,
    }

    /// <summary>
    /// Never changed here, so updateFlg is true after Start and after ResetStatus.
    /// </summary>
    private bool animationFlg = true;

    [SerializeField]
    public Pivot centerType = Pivot.MiddleCenter;
    [SerializeField]
    private float baseAnimeTime = 1;
    [SerializeField]
    private float delay = 0.1f;
    [SerializeField]
    private bool delayMarginLoop = true;
    [SerializeField]
    private EndMode endMode;
    [SerializeField]
    private float baseStartTime;
    [SerializeField]
    private bool stLoop;
    [SerializeField]
    private bool posMove;
    /// <summary>
    /// Default curves are flat at 1, so the evaluated values equal the base position, angle or
    /// scale.
    /// </summary>
    [SerializeField]
    private AnimationCurve posXCurve =
        new AnimationCurve(new Keyframe[]{
      new Keyframe(0, 1), new Keyframe(1, 1)
    });
    [SerializeField]
    private AnimationCurve posYCurve =
        new AnimationCurve(new Keyframe[]{
      new Keyframe(0, 1), new Keyframe(1, 1)
    });
    [SerializeField]
    private Vector2 basePostion;
    private Vector2 curvePosition;
    private Vector2 startPosition;
    [SerializeField]
    private bool rot;
    [SerializeField]
    private AnimationCurve rotCurve =
        new AnimationCurve(new Keyframe[]{
      new Keyframe(0, 1), new Keyframe(1, 1)
    });
    [SerializeField]
    private float baseAngle;
    private float curveAngle;
    private float startAngle;
    [SerializeField]
    private bool scl;
    /// <summary>
    /// When set, SetScale makes scaleYCurve the same curve instance as scaleXCurve, so Y then
    /// follows X.
    /// </summary>
    [SerializeField]
    private bool sameCurve;
    [SerializeField]
    private AnimationCurve scaleXCurve =
        new AnimationCurve(new Keyframe[]{
      new Keyframe(0, 1), new Keyframe(1, 1)
    });
    [SerializeField]
    private AnimationCurve scaleYCurve =
        new AnimationCurve(new Keyframe[]{
      new Keyframe(0, 1), new Keyframe(1, 1)
    });
    [SerializeField]
    private Vector2 baseScale;
    private Vector2 curveScale;
    private Vector2 startScale;
    [SerializeField]
    private bool color;
    /// <summary>
    /// SetColor overwrites this with the Text colour, and Modify multiplies the gradient by it.
    /// </summary>
    [SerializeField]
    private Color startRGB;
    [SerializeField]
    private Gradient gradientColor;

    /// <summary>
    /// Seconds since the last reset, advanced in Update and set directly by SetNormalizedTime.
    /// </summary>
    private float thisTime = 0;
    private float graphTime = 0;
    /// <summary>
    /// charCount * delay from the latest Modify; zero until the mesh is first built.
    /// </summary>
    private float delayMargin = 0;
    private float startTime = 0;

    public enum EndMode
    {
      None,
      Kill,
      ParentKill,
      Loop
    }
    private bool updateFlg = false;
    private bool firstUpdateFlg = false;
    private Text thistext;
    public Text ThisText
    {
      get
      {
        return thistext ?? (thistext = GetComponent<Text>());
      }
    }
    public void ModifyMesh(Mesh mesh) { }
    public void ModifyMesh(VertexHelper verts)
    {
      var stream = ListPool<UIVertex>.Get();
      verts.GetUIVertexStream(stream);
      Modify(ref stream);
      verts.Clear();
      verts.AddUIVertexTriangleStream(stream);
      ListPool<UIVertex>.Release(stream);
    }

    private void Modify(ref List<UIVertex> stream)
    {
      int charCount = 0;
      for (int i = 0, imax = stream.Count; i < imax; i += CharPolygonNum)
      {
        // Each character starts delay seconds after the previous one. Example: thisTime 0.5,
        // startTime 0, delay 0.1, baseAnimeTime 1 and the third character (charCount 2) give (0.5
        // - 0.2) / 1 = 0.3. Before its turn the value is negative and clamped to 0; there is no
        // upper clamp.
        graphTime = (thisTime - startTime - delay * charCount) / baseAnimeTime;
        graphTime = graphTime < 0 ? 0 : graphTime;
        charCount++;

        if (posMove)
        {
          curvePosition = new Vector2(
              posXCurve.Evaluate(graphTime) * basePostion.x,
              posYCurve.Evaluate(graphTime) * basePostion.y);
        }
        if (rot)
        {
          curveAngle = rotCurve.Evaluate(graphTime) * baseAngle;
        }
        if (scl)
        {
          curveScale = new Vector2(
              scaleXCurve.Evaluate(graphTime) * baseScale.x,
              scaleYCurve.Evaluate(graphTime) * baseScale.y);
        }
        // Only used when color is set.
        Color applyRGB = Color.black;

        if (color)
        {
          applyRGB = gradientColor.Evaluate(graphTime) * startRGB;
        }

        Vector2 centerPos = new Vector2();
        // Stream offsets used as the quad corners: i top-left, i+1 top-right, i+3 bottom-right,
        // i+4 bottom-left; the middle cases take midpoints between them.
        switch (centerType)
        {
          case Pivot.TopLeft:
            centerPos = stream[i].position;
            break;
          case Pivot.TopCenter:
            centerPos = Vector2.Lerp(stream[i].position,
                stream[i + 1].position, 0.5f);
            break;
          case Pivot.TopRight:
            centerPos = stream[i + 1].position;
            break;
          case Pivot.MiddleLeft:
            centerPos = Vector2.Lerp(stream[i].position,
                stream[i + 4].position, 0.5f);
            break;
          case Pivot.MiddleCenter:
            centerPos = Vector2.Lerp(stream[i].position,
                stream[i + 3].position, 0.5f);
            break;
          case Pivot.MiddleRight:
            centerPos = Vector2.Lerp(stream[i + 1].position,
                stream[i + 3].position, 0.5f);
            break;
          case Pivot.BottomLeft:
            centerPos = stream[i + 4].position;
            break;
          case Pivot.BottomCenter:
            centerPos = Vector2.Lerp(stream[i + 4].position,
                stream[i + 3].position, 0.5f);
            break;
          case Pivot.BottomRight:
            centerPos = stream[i + 3].position;
            break;
        }

        for (int j = 0; j < CharPolygonNum; j++)
        {
          UIVertex uiv = stream[i + j];
          Vector2 curPos = uiv.position - (Vector3)centerPos;
          Vector2 temp = Vector2.zero;

          // Rotates the offset from the pivot counterclockwise by curveAngle degrees.
          if (rot)
          {
            temp = new Vector2(
                curPos.x * Mathf.Cos(curveAngle * Mathf.Deg2Rad) -
                curPos.y * Mathf.Sin(curveAngle * Mathf.Deg2Rad),
                curPos.x * Mathf.Sin(curveAngle * Mathf.Deg2Rad) +
                curPos.y * Mathf.Cos(curveAngle * Mathf.Deg2Rad));
            curPos = temp;
          }
          if (posMove)
          {
            temp = new Vector2(curPos.x + curvePosition.x,
                curPos.y + curvePosition.y);
            curPos = temp;
          }
          // Scaling is applied last, to the already rotated and translated offset, so the position
          // offset is scaled too.
          if (scl)
          {
            temp = new Vector2(curPos.x * curveScale.x,
                curPos.y * curveScale.y);
          }
          // temp stays zero unless a transform ran, so positions are only written when one is
          // enabled.
          if (posMove || rot || scl)
          {
            uiv.position = temp + centerPos;
          }
          if (color)
          {
            uiv.color = applyRGB;
          }

          stream[i + j] = uiv;
        }
      }
      delayMargin = charCount * delay;
    }

    protected override void Start()
    {
      base.Start();
      this.startTime = this.baseStartTime;
      this.updateFlg = this.animationFlg;
      if (this.posMove)
      {
        this.SetPosition();
      }
      if (rot)
      {
        this.SetRotation();
      }
      if (scl)
      {
        this.SetScale();
      }
      if (color)
      {
        this.SetColor();
      }
    }

    private void Update()
    {
      if (updateFlg == false)
      {
        return;
      }
      thisTime += Time.deltaTime;
      // Example span: baseAnimeTime 1, startTime 0.5 and five characters at delay 0.1 give 1 + 0.5
      // + 0.5 = 2.0 seconds.
      if (thisTime < baseAnimeTime + startTime + delayMargin)
      {
        // Start values are captured once more when the start delay has passed, so a Text colour
        // changed meanwhile becomes startRGB.
        if (thisTime >= startTime && firstUpdateFlg == false)
        {
          if (posMove)
          {
            this.SetPosition();
          }
          if (rot)
          {
            this.SetRotation();
          }
          if (scl)
          {
            this.SetScale();
          }
          if (color)
          {
            this.SetColor();
          }
          firstUpdateFlg = true;
        }
        // Dirtying the Text makes it rebuild its mesh, which runs ModifyMesh with the new time.
        ThisText.SetAllDirty();
      }
      else
      {
        this.SetAnimeEndMode();
      }
    }

    /// <summary>
    /// アニメーションエンドモードの切り替え
    /// </summary>
    private void SetAnimeEndMode()
    {
      switch (endMode)
      {
        case EndMode.None:
          updateFlg = false;
          break;
        case EndMode.Kill:
          // Deactivating runs OnDisable, which calls ResetStatus, so re-enabling replays from
          // zero.
          gameObject.SetActive(false);
          break;
        case EndMode.ParentKill:
          transform.parent.gameObject.SetActive(false);
          break;
        // Loop rewinds rather than zeroing. Example with stLoop false, baseAnimeTime 1, startTime
        // 0.5, delayMargin 0.5, delay 0.1 and thisTime 2.0: the start delay is removed (thisTime
        // 1.5, startTime 0), then 1.4 is subtracted, leaving 0.1. With stLoop true the start delay
        // is kept each pass, and if delayMarginLoop is false, delayMargin - delay is added back.
        case EndMode.Loop:
          if (stLoop == false)
          {
            thisTime -= startTime;
            startTime = 0f;
          }
          thisTime = thisTime - (baseAnimeTime + startTime +
              delayMargin - delay);
          if (delayMarginLoop == false && stLoop == true)
          {
            thisTime += delayMargin - delay;
          }
          break;
      }
      // Runs on every end, including each Loop pass and after None stops updates.
      if (onEndAnimation != null)
      {
        onEndAnimation();
      }
    }
    public System.Action onEndAnimation;
    private void SetPosition()
    {
      this.startPosition = new Vector2(
          this.posXCurve.Evaluate(0) * this.basePostion.x,
          this.posYCurve.Evaluate(0) * this.basePostion.y);
    }
    private void SetRotation()
    {
      this.startAngle = this.rotCurve.Evaluate(0) * this.baseAngle;
    }
    private void SetScale()
    {
      if (sameCurve)
      {
        this.scaleYCurve = this.scaleXCurve;
      }
      this.startScale = new Vector2(
          this.scaleXCurve.Evaluate(0) * this.baseScale.x,
          this.scaleYCurve.Evaluate(0) * this.baseScale.y);
    }
    private void SetColor()
    {
      startRGB = this.ThisText.color;
    }
    protected override void OnEnable()
    {
      base.OnEnable();
      this.curvePosition = this.startPosition;
      this.curveAngle = this.startAngle;
      this.curveScale = this.startScale;
      // Restores startTime, which a Loop pass with stLoop false sets to 0.
      this.startTime = this.baseStartTime;
    }
    protected override void OnDisable()
    {
      base.OnEnable();
      this.ResetStatus();
    }
    /// <summary>
    /// ステータスを初期位置に戻す
    /// </summary>
    public void ResetStatus()
    {
      // Restarts the clock and lets the start values be captured again once the start delay
      // passes.
      this.updateFlg = this.animationFlg;
      this.thisTime = 0;
      this.firstUpdateFlg = false;
    }

    /// <summary>
    /// 再生位置を指定して再生
    /// </summary>
    public void SetNormalizedTime(float normalizedTime)
    {
      // Seeks by fraction of the full span, e.g. 0.5 of a 2.0-second span sets thisTime to 1.0;
      // the mesh is only redrawn now if updates are running.
      this.thisTime = (baseAnimeTime + startTime +
          delayMargin) * normalizedTime;
      if (updateFlg)
      {
        ThisText.SetAllDirty();
      }
    }
  }
}

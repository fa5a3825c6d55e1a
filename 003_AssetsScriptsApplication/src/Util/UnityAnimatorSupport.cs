using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Util
{
  /// <summary>
  /// unity animator support class.
  /// </summary>
  public class UnityAnimatorSupport
  {
    private Animator animator;
    /// <summary>
    /// Keyed by Animator.StringToHash of the clip name.
    /// </summary>
    private Dictionary<int, ClipInfo> dictionaryClip = new Dictionary<int, ClipInfo>();
    /// <summary>
    /// ClipInfo
    /// </summary>
    private class ClipInfo
    {
      public string name;
      public float length;
      public bool isLoop;
    }

    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="unityAnimator"></param>
    public UnityAnimatorSupport(Animator unityAnimator)
    {
      animator = unityAnimator;
      var keys = animator.runtimeAnimatorController.animationClips;
      foreach (var key in keys)
      {
        var hash = Animator.StringToHash(key.name);
        var info = new ClipInfo()
        {
          name = key.name,
          length = key.length,
          isLoop = key.isLooping
        };
        // A name listed more than once in the controller's clip list keeps a single entry.
        dictionaryClip[hash] = info;
      }
    }
    private float animationLength;
    private float animationCurrentTime;
    private string startName;
    private string currentName;
    private int stepAnimation = 0;

    /// <summary>
    /// アニメーションのアップデート
    /// update animation
    /// </summary>
    public void Update()
    {
      // Tracking only runs after a successful Play. A missing clip or Stop leaves the length at 0,
      // so Update does nothing.
      if (animationLength > 0.0f)
      {
        // Time only accumulates at speed 1 or more. Pause sets speed to 0, so paused frames are
        // not counted, and the count never scales with speed.
        if (animator.speed >= 1.0f)
        {
          animationCurrentTime += Time.deltaTime;
        }
        var currentWeight = 1.0f;
        var states = animator.GetCurrentAnimatorClipInfo(0);
        if (states != null && states.Length > 0)
        {
          // A weight below 1 means a transition is still blending, so a state change is only
          // counted once the new state is fully weighted.
          currentWeight = states[0].weight;
        }
        // Each frame layer 0 sits fully weighted in a state other than currentName, the step
        // increases. currentName changes only if that state matches a known clip name.
        if (animator.isActiveAndEnabled && !animator.GetCurrentAnimatorStateInfo(0).IsName(currentName) && currentWeight >= 1.0f)
        {
          foreach (var key in dictionaryClip.Values)
          {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName(key.name))
            {
              currentName = key.name;
              break;
            }
          }
          ++stepAnimation;
        }
      }
    }

    /// <summary>
    /// play animation
    /// </summary>
    /// <param name="name"></param>
    /// <param name="startTimeSec"></param>
    /// <param name="transitionDuration"></param>
    public void Play(string name, float startTimeSec, float transitionDuration = 0.0f)
    {
      animationLength = 0.0f;
      animationCurrentTime = 0.0f;
      var clips = animator.runtimeAnimatorController.animationClips;
      var clip = clips.FirstOrDefault(c => c.name == name);
      if (clip == null)
      {
        Debug.LogWarning("not find animation name! name:" + name);
        return;
      }
      animationLength = clip.length;
      // startTimeSec is in seconds and is normalized for the animator, e.g. 0.5 s into a 2 s clip
      // starts at 0.25.
      animationCurrentTime = startTimeSec;
      stepAnimation = 0;
      startName = name;
      currentName = startName;
      animator.speed = 1.0f;
      // The cross-fade is issued even when the animator is inactive, while Play is only called on
      // an active one.
      if (transitionDuration > 0.0f)
      {
        animator.CrossFade(currentName, transitionDuration, 0, animationCurrentTime / animationLength);
      }
      else if (animator.isActiveAndEnabled)
      {
        animator.Play(currentName, 0, animationCurrentTime / animationLength);
      }
      if (animator.isActiveAndEnabled)
      {
        // A zero-time update applies the new state now, so state queries this frame already see
        // it.
        animator.Update(0.0f);
      }
    }

    /// <summary>
    /// stop animation
    /// </summary>
    public void Stop()
    {
      animationLength = 0.0f;
      animationCurrentTime = 0.0f;
      startName = string.Empty;
      currentName = string.Empty;
    }

    /// <summary>
    /// get current play time
    /// </summary>
    /// <returns></returns>
    public float GetCurrentPlayTime()
    {
      return animationCurrentTime;
    }

    /// <summary>
    /// get current play time from unity.
    /// </summary>
    /// <returns></returns>
    public float GetCurrentPlayTimeFromUnity()
    {
      // normalizedTime keeps growing on looping clips, e.g. 2.5 on a 2 s clip gives 5 s, which is
      // past the length.
      return animator.GetCurrentAnimatorStateInfo(0).normalizedTime * animationLength;
    }


    /// <summary>
    /// is end play animation
    /// </summary>
    /// <returns></returns>
    public bool IsPlayEnd()
    {
      // Also true when the length is 0, after Stop or a failed Play.
      return animationCurrentTime >= animationLength;
    }

    /// <summary>
    /// get current animation name
    /// </summary>
    /// <returns></returns>
    public string GetCurrentAnimationName()
    {
      return currentName;
    }

    /// <summary>
    /// get playing animation name
    /// </summary>
    /// <returns></returns>
    public string GetPlayAnimationName()
    {
      return startName;
    }

    /// <summary>
    /// 再生ステップを取得
    /// get step
    /// </summary>
    public int GetStep()
    {
      return stepAnimation;
    }

    /// <summary>
    /// animation pause.
    /// </summary>
    public void Pause()
    {
      animator.speed = 0.0f;
    }

    /// <summary>
    /// animation resume.
    /// </summary>
    public void Resume()
    {
      animator.speed = 1.0f;
    }

    /// <summary>
    /// is pausing.
    /// </summary>
    /// <returns></returns>
    public bool IsPause()
    {
      // Exact comparison, so a small nonzero speed does not count as paused.
      return animator.speed.Equals(0.0f);
    }
  }
}

/*
 * Plays a chosen clip on a legacy Animation component while a Timeline clip is active, and falls
 * back to that component's own default clip when the clip pauses, the graph stops, or the motion
 * ends. CreatePlayable resolves the exposed Animation reference and copies the needed clip names
 * into a new behaviour. The behaviour then drives the Animation by clip name only.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Assets.Scripts.Application.TimeLine
{
    [Serializable]
    public class PlayableAssetGachaResultChibiChara : PlayableAsset
    {
        public ExposedReference<Animation> animation;
        public AnimationClip animationClip;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var behaviour = new PlayableBehaviourGachaResultChibiChara();
            behaviour.animation = animation.Resolve(graph.GetResolver());
            // The default clip name is read once, when the playable is created, so later changes
            // to the Animation's clip are not picked up.
            behaviour.defaultClipName = animation.Resolve(graph.GetResolver()).clip.name;
            behaviour.motionName = animationClip.name;
            return ScriptPlayable<PlayableBehaviourGachaResultChibiChara>.Create(graph, behaviour);
        }
    }


    public class PlayableBehaviourGachaResultChibiChara : PlayableBehaviour
    {
        public Animation animation;
        public string defaultClipName;
        public string motionName;

        public override void OnGraphStart(Playable playable)
        {
        }

        public override void OnGraphStop(Playable playable)
        {
            PlayDefaultClip();
        }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            Play(motionName);
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            PlayDefaultClip();
        }

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            // PrepareFrame runs each frame, so once the motion stops playing, the default clip
            // takes over.
            if (!animation.isPlaying)
            {
                PlayDefaultClip();
            }
        }

        public void Play(string name)
        {
            animation.gameObject.SetActive(true);
            animation.Stop();
            animation.Play(name);
        }

        public void PlayDefaultClip()
        {
            // Without this check, the default clip would be stopped and restarted on every frame,
            // because Play calls Stop first.
            if (!animation.IsPlaying(defaultClipName))
            {
                Play(defaultClipName);
            }
        }
    }
}

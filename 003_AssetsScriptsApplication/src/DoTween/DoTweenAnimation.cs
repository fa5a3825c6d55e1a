/*
 * Stores every DOTweenAnimation setting as a serializable preset and copies the settings in both
 * directions. The preset's Copy pulls each field from a live component, and the extension's Copy
 * pushes the same fields back onto a component and returns it for chaining. GetDoTweenAnimation
 * finds an animation component on a GameObject by its id string. The pulldown attribute is an
 * empty PropertyAttribute used only as a marker.
 */
using Assets.Scripts.Application.Preset;
using DG.Tweening;
using DG.Tweening.Core;
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.DoTween
{
    /// <summary>
    /// Serializable lets Unity store instances of this preset inside serialized fields and assets.
    /// </summary>
    [Serializable]
    public class DoTweenAnimationPreset : PresetBase
    {
        public float delay;

        public LoopType loopType;

        public bool isRelative;

        public bool isFrom;

        public bool isIndependentUpdate;

        public bool isValid;

        public Component target;

        public DOTweenAnimationType animationType;

        public TargetType targetType;

        public TargetType forcedTargetType;

        public bool useTargetAsV3;

        public float endValueFloat;

        public Vector3 endValueV3;

        public Vector2 endValueV2;

        public Transform endValueTransform;

        public bool optionalBool0;

        public float optionalFloat0;

        public int optionalInt0;

        public RotateMode optionalRotationMode;

        public ScrambleMode optionalScrambleMode;

        public string optionalString;

        /// <summary>
        /// These defaults apply to a preset that has never been filled by Copy: one second, OutQuad
        /// easing, one loop, an empty id, auto-kill, active and auto-play.
        /// </summary>
        public float duration = 1f;

        public Ease easeType = Ease.OutQuad;

        /// <summary>
        /// The default curve is a straight line from (0,0) to (1,1), so a custom ease would behave
        /// linearly until it is edited.
        /// </summary>
        public AnimationCurve easeCurve =
            new AnimationCurve(new[]
                {
                    new Keyframe(0f, 0f),
                    new Keyframe(1f, 1f)
                });

        public int loops = 1;

        public string id = string.Empty;

        public bool autoKill = true;

        public bool isActive = true;

        public bool autoPlay = true;

        public Color endValueColor = new Color(1, 1, 1, 1);

        public string endValueString = string.Empty;

        public Rect endValueRect = new Rect(0, 0, 0, 0);

        /// <summary>
        /// Copies every setting field from the component. easeCurve, target and endValueTransform
        /// are reference types, so afterwards the preset and the component share the same objects;
        /// editing the curve's keys through one is visible through the other. A field added to
        /// DOTweenAnimation and this preset must also be added here and in the extension Copy to
        /// stay in sync.
        /// </summary>
        public void Copy(DOTweenAnimation anim)
        {
            delay = anim.delay;
            duration = anim.duration;
            easeType = anim.easeType;
            easeCurve = anim.easeCurve;
            loopType = anim.loopType;
            loops = anim.loops;
            id = anim.id;
            isRelative = anim.isRelative;
            isFrom = anim.isFrom;
            isIndependentUpdate = anim.isIndependentUpdate;
            autoKill = anim.autoKill;
            isActive = anim.isActive;
            isValid = anim.isValid;
            target = anim.target;
            animationType = anim.animationType;
            targetType = anim.targetType;
            forcedTargetType = anim.forcedTargetType;
            autoPlay = anim.autoPlay;
            useTargetAsV3 = anim.useTargetAsV3;
            endValueFloat = anim.endValueFloat;
            endValueV3 = anim.endValueV3;
            endValueV2 = anim.endValueV2;
            endValueColor = anim.endValueColor;
            endValueString = anim.endValueString;
            endValueRect = anim.endValueRect;
            endValueTransform = anim.endValueTransform;
            optionalBool0 = anim.optionalBool0;
            optionalFloat0 = anim.optionalFloat0;
            optionalInt0 = anim.optionalInt0;
            optionalRotationMode = anim.optionalRotationMode;
            optionalScrambleMode = anim.optionalScrambleMode;
            optionalString = anim.optionalString;
        }
    }

    public static class DoTweenAnimationExtension
    {
        /// <summary>
        /// Mirrors the preset's Copy in the opposite direction and returns the same component so
        /// calls can be chained. Reference fields end up shared with the preset in the same way.
        /// </summary>
        public static DOTweenAnimation Copy(this DOTweenAnimation self, DoTweenAnimationPreset preset)
        {
            self.delay = preset.delay;
            self.duration = preset.duration;
            self.easeType = preset.easeType;
            self.easeCurve = preset.easeCurve;
            self.loopType = preset.loopType;
            self.loops = preset.loops;
            self.id = preset.id;
            self.isRelative = preset.isRelative;
            self.isFrom = preset.isFrom;
            self.isIndependentUpdate = preset.isIndependentUpdate;
            self.autoKill = preset.autoKill;
            self.isActive = preset.isActive;
            self.isValid = preset.isValid;
            self.target = preset.target;
            self.animationType = preset.animationType;
            self.targetType = preset.targetType;
            self.forcedTargetType = preset.forcedTargetType;
            self.autoPlay = preset.autoPlay;
            self.useTargetAsV3 = preset.useTargetAsV3;
            self.endValueFloat = preset.endValueFloat;
            self.endValueV3 = preset.endValueV3;
            self.endValueV2 = preset.endValueV2;
            self.endValueColor = preset.endValueColor;
            self.endValueString = preset.endValueString;
            self.endValueRect = preset.endValueRect;
            self.endValueTransform = preset.endValueTransform;
            self.optionalBool0 = preset.optionalBool0;
            self.optionalFloat0 = preset.optionalFloat0;
            self.optionalInt0 = preset.optionalInt0;
            self.optionalRotationMode = preset.optionalRotationMode;
            self.optionalScrambleMode = preset.optionalScrambleMode;
            self.optionalString = preset.optionalString;
            return self;
        }

        /// <summary>
        /// Returns the first DOTweenAnimation whose id matches exactly and case-sensitively, or
        /// null when none does. If two components share an id, such as "open", the one
        /// GetComponents returns first wins.
        /// </summary>
        public static DOTweenAnimation GetDoTweenAnimation(this GameObject self, string id)
        {
            return self.GetComponents<DOTweenAnimation>()
                .FirstOrDefault(anim => anim.id == id);
        }
    }

    /// <summary>
    /// Has no members; its presence on a field is the only information it carries.
    /// </summary>
    public class DoTweenAnimationPresetPulldownAttribute : PropertyAttribute
    {
    }
}

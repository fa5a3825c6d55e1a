// Stand-in for the post-processing stack's profile and models (UnityEngine.PostProcessing): the
// settings of each effect, kept for the game to read and blend. Nothing is rendered.
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : ScriptableObject
    {
        public BloomModel bloom = new BloomModel();
        public ColorGradingModel colorGrading = new ColorGradingModel();
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
        public VignetteModel vignette = new VignetteModel();
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
    }

    public abstract class PostProcessingModel
    {
        /// <summary>
        /// A plain field here; in the post-processing stack, enabled is a property whose setter
        /// also runs the model's validation when it is switched on.
        /// </summary>
        public bool enabled;
    }

    public class BloomModel : PostProcessingModel
    {
        public struct BloomSettings
        {
            public float intensity;
            public float threshold;
            public float thresholdLinear;
            public float softKnee;
            public float radius;
            public bool antiFlicker;
        }

        public struct Settings
        {
            public BloomSettings bloom;
        }

        /// <summary>
        /// Starts all zero here, with no intensity, threshold or radius, while the stack's models
        /// start from their default settings.
        /// </summary>
        public Settings settings;
    }

    public class ColorGradingModel : PostProcessingModel
    {
        public enum Tonemapper
        {
            None,
            ACES,
            Neutral,
        }

        public enum ColorWheelMode
        {
            Linear,
            Log,
        }

        public struct TonemappingSettings
        {
            public Tonemapper tonemapper;
            public float neutralBlackIn;
            public float neutralWhiteIn;
            public float neutralBlackOut;
            public float neutralWhiteOut;
            public float neutralWhiteLevel;
            public float neutralWhiteClip;
        }

        public struct BasicSettings
        {
            public float postExposure;
            public float temperature;
            public float tint;
            public float hueShift;
            public float saturation;
            public float contrast;
        }

        public struct ChannelMixerSettings
        {
            public Vector3 red;
            public Vector3 green;
            public Vector3 blue;
            public int currentEditingChannel;
        }

        public struct LogWheelsSettings
        {
            public Color slope;
            public Color power;
            public Color offset;
        }

        public struct LinearWheelsSettings
        {
            public Color lift;
            public Color gamma;
            public Color gain;
        }

        public struct ColorWheelsSettings
        {
            public ColorWheelMode mode;
            public LogWheelsSettings log;
            public LinearWheelsSettings linear;
        }

        /// <summary>The grading curves, switched whole.</summary>
        public struct CurvesSettings
        {
            public AnimationCurve master;
            public AnimationCurve red;
            public AnimationCurve green;
            public AnimationCurve blue;
        }

        public struct Settings
        {
            public TonemappingSettings tonemapping;
            public BasicSettings basic;
            public ChannelMixerSettings channelMixer;
            public ColorWheelsSettings colorWheels;
            public CurvesSettings curves;
        }

        /// <summary>
        /// A plain field here, so setting it leaves isDirty as it was; in the stack, setting a
        /// color grading model's settings marks it dirty. The curves here start null rather than as
        /// default curves.
        /// </summary>
        public Settings settings;

        /// <summary>Set when the settings change, so the grading is built again.</summary>
        public bool isDirty;
    }

    public class DepthOfFieldModel : PostProcessingModel
    {
        public enum KernelSize
        {
            Small,
            Medium,
            Large,
            VeryLarge,
        }

        public struct Settings
        {
            public float focusDistance;
            public float aperture;
            public float focalLength;
            public bool useCameraFov;
            public KernelSize kernelSize;
        }

        public Settings settings;
    }

    public class VignetteModel : PostProcessingModel
    {
        public enum Mode
        {
            Classic,
            Masked,
        }

        public struct Settings
        {
            public Mode mode;
            public Color color;
            public Vector2 center;
            public float intensity;
            public float smoothness;
            public float roundness;
            public Texture mask;
            public float opacity;
            public bool rounded;
        }

        public Settings settings;
    }

    public class ChromaticAberrationModel : PostProcessingModel
    {
        public struct Settings
        {
            public Texture2D spectralTexture;
            public float intensity;
        }

        public Settings settings;
    }
}

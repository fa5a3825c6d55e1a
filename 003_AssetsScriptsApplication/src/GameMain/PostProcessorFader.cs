/*
 * Fades the effects held in one working profile, tempProfile, toward a target profile. FadeProfile
 * takes the bloom, color grading, depth of field, vignette and chromatic aberration models out of
 * the target and starts one coroutine for each, so the five run side by side and each finishes on
 * its own. Each coroutine either switches its effect off, switches it on with the target settings
 * at once, or blends numeric fields frame by frame and then writes the target settings as the
 * final value. The coroutines run on this component, so deactivating or destroying it stops them
 * partway.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.PostProcessing;

namespace Assets.Scripts.Application.GameMain
{
    public class PostProcessorFader : MonoBehaviour
    {
        /// <summary>
        /// The profile that every fade writes into; its current values are the starting point, and
        /// it is changed in place rather than replaced.
        /// </summary>
        [SerializeField] PostProcessingProfile tempProfile;

        /// <summary>
        /// Starts all five fades and returns at once; nothing waits for them or reports when they
        /// finish. A new call does not stop fades still running from an earlier one, so both would
        /// write tempProfile on the same frames. duration is in seconds and shared by every effect;
        /// zero or less makes each fade land on the target in its first frame.
        /// </summary>
        public void FadeProfile(PostProcessingProfile targetProfile, float duration)
        {
            var bloom = targetProfile.bloom;
            var grading = targetProfile.colorGrading;
            var dof = targetProfile.depthOfField;
            var vig = targetProfile.vignette;
            var chro = targetProfile.chromaticAberration;

            StartCoroutine(FadeBloomParam(bloom, duration));
            StartCoroutine(FadeColorGradingParam(grading, duration));
            StartCoroutine(FaderDepthOfFieldParam(dof, duration));
            StartCoroutine(FadeVignetteParam(vig, duration));
            StartCoroutine(FaderChromaticAberrationParam(chro, duration));
        }

        /// <summary>
        /// Three cases, checked in order. A disabled target switches bloom off in tempProfile at
        /// once. An enabled target while bloom is off in tempProfile switches it on and takes the
        /// target settings in one step, with no fade. Only when both are enabled does the timed
        /// blend run.
        /// </summary>
        IEnumerator FadeBloomParam(BloomModel blooomModel, float duration)
        {
            if (blooomModel.enabled == false)
            {
                tempProfile.bloom.enabled = false;
                yield break;
            }
            else if (tempProfile.bloom.enabled == false)
            {
                tempProfile.bloom.enabled = true;
                tempProfile.bloom.settings = blooomModel.settings;
                yield break;
            }
            else
            {
                // antiFlicker is a flag and cannot be blended, so it takes the target value before
                // the loop; the numeric fields below blend from the start values read into
                // setting.
                var tempModelSetting = tempProfile.bloom.settings;
                var setting = tempProfile.bloom.settings.bloom;
                var targetSetting = blooomModel.settings.bloom;
                tempModelSetting.bloom.antiFlicker = targetSetting.antiFlicker;

                var time = 0.0f;

                // The do-while runs at least once, so even a zero duration writes one frame. With
                // duration 2 and a steady deltaTime of 0.5, the frames use ratios 0, 0.25, 0.5 and
                // 0.75; then time reaches 2 and the loop ends. For a positive duration the ratio
                // stays below 1 inside the loop, which is why the target is written again
                // afterwards.
                do
                {
                    var ratio = 1.0f;
                    if (duration > 0.0f)
                    {
                        ratio = time / duration;
                    }
                    tempModelSetting.bloom.intensity = Mathf.Lerp(setting.intensity, targetSetting.intensity, ratio);
                    tempModelSetting.bloom.radius = Mathf.Lerp(setting.radius, targetSetting.radius, ratio);
                    tempModelSetting.bloom.softKnee = Mathf.Lerp(setting.softKnee, targetSetting.softKnee, ratio);
                    tempModelSetting.bloom.threshold = Mathf.Lerp(setting.threshold, targetSetting.threshold, ratio);
                    tempModelSetting.bloom.thresholdLinear = Mathf.Lerp(setting.thresholdLinear, targetSetting.thresholdLinear, ratio);

                    // The blended values reach the profile only through this assignment, once per
                    // frame.
                    tempProfile.bloom.settings = tempModelSetting;

                    yield return YieldCache.WaitForEndOfFrame;

                    // Time advances only after the yield, so the first frame of a
                    // positive-duration fade shows the start values.
                    time += Time.deltaTime;
                } while (time < duration);

                // Writes the exact target settings, which also brings over any bloom fields the
                // loop does not blend.
                tempModelSetting = blooomModel.settings;
                tempProfile.bloom.settings = tempModelSetting;

                yield break;
            }
        }

        /// <summary>
        /// Unlike the other fades, the case where grading is off in tempProfile does not stop here:
        /// it switches grading on, copies the target settings, sets isDirty, and then falls through
        /// to the blend, which runs from those copied values to the same target for the full
        /// duration.
        /// </summary>
        IEnumerator FadeColorGradingParam(ColorGradingModel colorGradingModel, float duration)
        {
            if (colorGradingModel.enabled == false)
            {
                tempProfile.colorGrading.enabled = false;
                yield break;
            }
            else if (tempProfile.colorGrading.enabled == false)
            {
                tempProfile.colorGrading.enabled = true;
                tempProfile.colorGrading.settings = colorGradingModel.settings;
                tempProfile.colorGrading.isDirty = true;
            }

            // Wheel mode, tonemapper and curves switch to the target's at once, because the loop
            // blends only numeric fields.
            var tempModelSetting = tempProfile.colorGrading.settings;
            tempModelSetting.colorWheels.mode = colorGradingModel.settings.colorWheels.mode;
            tempModelSetting.tonemapping.tonemapper = colorGradingModel.settings.tonemapping.tonemapper;
            tempModelSetting.curves = colorGradingModel.settings.curves;

            var baseBasi = tempProfile.colorGrading.settings.basic;
            var baseChan = tempProfile.colorGrading.settings.channelMixer;
            var baseWheels = tempProfile.colorGrading.settings.colorWheels;
            var baseTone = tempProfile.colorGrading.settings.tonemapping;

            var targetBasic = colorGradingModel.settings.basic;
            var targetChan = colorGradingModel.settings.channelMixer;
            var targetWheels = colorGradingModel.settings.colorWheels;
            var targetTone = colorGradingModel.settings.tonemapping;

            var time = 0.0f;

            do
            {
                var rate = 1.0f;
                if (duration > 0.0f)
                {
                    rate = time / duration;
                }

                tempModelSetting.basic.contrast = Mathf.Lerp(baseBasi.contrast, targetBasic.contrast, rate);
                tempModelSetting.basic.hueShift = Mathf.Lerp(baseBasi.hueShift, targetBasic.hueShift, rate);
                tempModelSetting.basic.postExposure = Mathf.Lerp(baseBasi.postExposure, targetBasic.postExposure, rate);
                tempModelSetting.basic.saturation = Mathf.Lerp(baseBasi.saturation, targetBasic.saturation, rate);
                tempModelSetting.basic.temperature = Mathf.Lerp(baseBasi.temperature, targetBasic.temperature, rate);
                tempModelSetting.basic.tint = Mathf.Lerp(baseBasi.tint, targetBasic.tint, rate);

                // The channel index is blended as a float and floored, so it moves in steps: going
                // from 0 to 2, it reads 0 until rate reaches 0.5 and 1 after that. rate stays
                // below 1 inside the loop, so index 2 appears only with the final assignment.
                tempModelSetting.channelMixer.currentEditingChannel =
                    Mathf.FloorToInt(
                        Mathf.Lerp(baseChan.currentEditingChannel, targetChan.currentEditingChannel, rate));
                tempModelSetting.channelMixer.red = Vector3.Lerp(baseChan.red, targetChan.red, rate);
                tempModelSetting.channelMixer.green = Vector3.Lerp(baseChan.green, targetChan.green, rate);
                tempModelSetting.channelMixer.blue = Vector3.Lerp(baseChan.blue, targetChan.blue, rate);

                // The mode already equals the target's, because it was copied before the loop, so
                // only the wheel set that the target uses is blended; the other set keeps its
                // start values until the final assignment.
                if (tempModelSetting.colorWheels.mode == ColorGradingModel.ColorWheelMode.Log)
                {
                    tempModelSetting.colorWheels.log.offset = Color.Lerp(baseWheels.log.offset, targetWheels.log.offset, rate);
                    tempModelSetting.colorWheels.log.power = Color.Lerp(baseWheels.log.power, targetWheels.log.power, rate);
                    tempModelSetting.colorWheels.log.slope = Color.Lerp(baseWheels.log.slope, targetWheels.log.slope, rate);
                }
                else
                {
                    tempModelSetting.colorWheels.linear.gain = Color.Lerp(baseWheels.linear.gain, targetWheels.linear.gain, rate);
                    tempModelSetting.colorWheels.linear.gamma = Color.Lerp(baseWheels.linear.gamma, targetWheels.linear.gamma, rate);
                    tempModelSetting.colorWheels.linear.lift = Color.Lerp(baseWheels.linear.lift, targetWheels.linear.lift, rate);
                }

                // Only the neutral tonemapping values are blended here; the tonemapper choice
                // itself was switched before the loop.
                tempModelSetting.tonemapping.neutralBlackIn = Mathf.Lerp(baseTone.neutralBlackIn, targetTone.neutralBlackIn, rate);
                tempModelSetting.tonemapping.neutralBlackOut = Mathf.Lerp(baseTone.neutralBlackOut, targetTone.neutralBlackOut, rate);
                tempModelSetting.tonemapping.neutralWhiteClip = Mathf.Lerp(baseTone.neutralWhiteClip, targetTone.neutralWhiteClip, rate);
                tempModelSetting.tonemapping.neutralWhiteIn = Mathf.Lerp(baseTone.neutralWhiteIn, targetTone.neutralWhiteIn, rate);
                tempModelSetting.tonemapping.neutralWhiteLevel = Mathf.Lerp(baseTone.neutralWhiteLevel, targetTone.neutralWhiteLevel, rate);
                tempModelSetting.tonemapping.neutralWhiteOut = Mathf.Lerp(baseTone.neutralWhiteOut, targetTone.neutralWhiteOut, rate);

                tempProfile.colorGrading.settings = tempModelSetting;

                yield return YieldCache.WaitForEndOfFrame;

                time += Time.deltaTime;
            } while (time < duration);

            // The final write covers every field the loop left alone and the last part of the
            // blend.
            tempModelSetting = colorGradingModel.settings;
            tempProfile.colorGrading.settings = tempModelSetting;

            yield break;
        }

        /// <summary>
        /// The same three cases as the bloom fade: a disabled target switches depth of field off,
        /// an off tempProfile takes the target at once, and only when both are on are aperture,
        /// focal length and focus distance blended.
        /// </summary>
        IEnumerator FaderDepthOfFieldParam(DepthOfFieldModel dofModel, float duration)
        {
            if (dofModel.enabled == false)
            {
                tempProfile.depthOfField.enabled = false;
                yield break;
            }
            else if (tempProfile.depthOfField.enabled == false)
            {
                tempProfile.depthOfField.enabled = true;
                tempProfile.depthOfField.settings = dofModel.settings;
                yield break;
            }
            else
            {
                var tempModelSetting = tempProfile.depthOfField.settings;
                var baseSetting = tempProfile.depthOfField.settings;
                var targetSetting = dofModel.settings;

                // Kernel size and the camera-FOV flag are not blended, so they switch to the
                // target before the first frame.
                tempModelSetting.kernelSize = targetSetting.kernelSize;
                tempModelSetting.useCameraFov = targetSetting.useCameraFov;

                var time = 0.0f;

                do
                {
                    var ratio = 1.0f;
                    if (duration > 0.0f)
                    {
                        ratio = time / duration;
                    }

                    tempModelSetting.aperture = Mathf.Lerp(baseSetting.aperture, targetSetting.aperture, ratio);
                    tempModelSetting.focalLength = Mathf.Lerp(baseSetting.focalLength, targetSetting.focalLength, ratio);
                    tempModelSetting.focusDistance = Mathf.Lerp(baseSetting.focusDistance, targetSetting.focusDistance, ratio);

                    tempProfile.depthOfField.settings = tempModelSetting;

                    yield return YieldCache.WaitForEndOfFrame;

                    time += Time.deltaTime;
                } while (time < duration);

                tempModelSetting = targetSetting;
                tempProfile.depthOfField.settings = tempModelSetting;

                yield break;
            }
        }

        IEnumerator FadeVignetteParam(VignetteModel vignetteModel, float duration)
        {
            if (vignetteModel.enabled == false)
            {
                tempProfile.vignette.enabled = false;
                yield break;
            }
            else if (tempProfile.vignette.enabled == false)
            {
                tempProfile.vignette.enabled = true;
                tempProfile.vignette.settings = vignetteModel.settings;
                yield break;
            }
            else
            {
                var tempModelSetting = tempProfile.vignette.settings;
                var baseSetting = tempProfile.vignette.settings;
                var targetSetting = vignetteModel.settings;

                // Mask, mode and the rounded flag change on the first frame, while center, color
                // and the scalar fields still fade, so a mode change shows straight away.
                tempModelSetting.mask = targetSetting.mask;
                tempModelSetting.mode = targetSetting.mode;
                tempModelSetting.rounded = targetSetting.rounded;

                var time = 0.0f;

                do
                {
                    var ratio = 1.0f;
                    if (duration > 0.0f)
                    {
                        ratio = time / duration;
                    }

                    tempModelSetting.center = Vector2.Lerp(baseSetting.center, targetSetting.center, ratio);
                    tempModelSetting.color = Color.Lerp(baseSetting.color, targetSetting.color, ratio);
                    tempModelSetting.intensity = Mathf.Lerp(baseSetting.intensity, targetSetting.intensity, ratio);
                    tempModelSetting.opacity = Mathf.Lerp(baseSetting.opacity, targetSetting.opacity, ratio);
                    tempModelSetting.roundness = Mathf.Lerp(baseSetting.roundness, targetSetting.roundness, ratio);
                    tempModelSetting.smoothness = Mathf.Lerp(baseSetting.smoothness, targetSetting.smoothness, ratio);

                    tempProfile.vignette.settings = tempModelSetting;

                    yield return YieldCache.WaitForEndOfFrame;

                    time += Time.deltaTime;
                } while (time < duration);

                tempModelSetting = targetSetting;
                tempProfile.vignette.settings = tempModelSetting;

                yield break;
            }
        }

        /// <summary>
        /// The same three cases; the blend covers intensity alone, and the spectral texture is
        /// swapped before the first frame, so the new texture first appears at the old intensity.
        /// </summary>
        IEnumerator FaderChromaticAberrationParam(ChromaticAberrationModel chromaticAberrationModel, float duration)
        {
            if (chromaticAberrationModel.enabled == false)
            {
                tempProfile.chromaticAberration.enabled = false;

                yield break;
            }
            else if (tempProfile.chromaticAberration.enabled == false)
            {
                tempProfile.chromaticAberration.enabled = true;
                tempProfile.chromaticAberration.settings = chromaticAberrationModel.settings;
                yield break;
            }
            else
            {
                var tempModelSetting = tempProfile.chromaticAberration.settings;
                var baseSetting = tempProfile.chromaticAberration.settings;
                var targetSetting = chromaticAberrationModel.settings;

                tempModelSetting.spectralTexture = targetSetting.spectralTexture;

                var time = 0.0f;

                do
                {
                    var ratio = 1.0f;
                    if (duration > 0.0f)
                    {
                        ratio = time / duration;
                    }

                    tempModelSetting.intensity = Mathf.Lerp(baseSetting.intensity, targetSetting.intensity, ratio);

                    tempProfile.chromaticAberration.settings = tempModelSetting;

                    yield return YieldCache.WaitForEndOfFrame;

                    time += Time.deltaTime;
                } while (time < duration);

                tempModelSetting = targetSetting;
                tempProfile.chromaticAberration.settings = tempModelSetting;

                yield break;
            }
        }
    }
}

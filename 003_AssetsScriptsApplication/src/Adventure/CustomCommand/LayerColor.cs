/*
 * Utage script command that changes the color of one layer type, either at once or by blending
 * from the layer's current color over a time read from the script row. The constructor parses
 * everything once. DoCommand starts the change, and Wait holds the page while isComplete is false.
 */
using System;
using UniRx;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class LayerColor : AdvCommand
    {
        private AdvLayerSettingData.LayerType type;

        private Color color;

        private float time;

        private bool isComplete;

        public LayerColor(StringGridRow row) : base(row)
        {
            type = ParseCellOptional<AdvLayerSettingData.LayerType>(AdvColumnName.Arg1, AdvLayerSettingData.LayerType.Max);
            // When Arg3 holds a value, the color is read as separate R, G, B and A floats from
            // Arg2 to Arg5, each defaulting to 1. Otherwise Arg2 is parsed as a single color,
            // defaulting to white.
            if (!IsEmptyCell(AdvColumnName.Arg3))
            {
                float r = ParseCellOptional<float>(AdvColumnName.Arg2, 1f);
                float g = ParseCellOptional<float>(AdvColumnName.Arg3, 1f);
                float b = ParseCellOptional<float>(AdvColumnName.Arg4, 1f);
                float a = ParseCellOptional<float>(AdvColumnName.Arg5, 1f);
                color = new Color(r, g, b, a);
            }
            else
            {
                color = ParseCellOptional<Color>(AdvColumnName.Arg2, Color.white);
            }
            time = ParseCellOptional<float>(AdvColumnName.Arg6, 0f);
            AdvCommandWaitType advCommandWaitType = ParseCellOptional<AdvCommandWaitType>(AdvColumnName.WaitType, AdvCommandWaitType.PageWait);
            // NoWait marks the command complete up front, so Wait releases the page at once while
            // any fade keeps running.
            isComplete = (advCommandWaitType == AdvCommandWaitType.NoWait);
        }

        public override void DoCommand(AdvEngine engine)
        {
            float duration = engine.Page.ToSkippedTime(time);
            // A zero or negative time, after the skip adjustment, applies the target color
            // immediately.
            if (duration <= 0f)
            {
                AdvEffectColor.SetLayerColor(type, color);
                isComplete = true;
            }
            else
            {
                Color startColor = AdvEffectColor.GetLayerColor(type);
                float startTime = Time.time;
                // t is the elapsed fraction of the duration. For example, with a duration of 2 and
                // 0.5 s elapsed, t = 0.25. TakeWhile ends the stream once t reaches 1, so the
                // completion handler sets the exact target color that the last blend step fell
                // short of. AddTo ties the subscription to the engine's lifetime.
                Observable.EveryUpdate().Select((long _) => (Time.time - startTime) / duration).TakeWhile((float t) => t < 1f).Subscribe(delegate (float t)
                {
                    AdvEffectColor.SetLayerColor(type, Color.Lerp(startColor, color, t));
                }, delegate ()
                {
                    AdvEffectColor.SetLayerColor(type, color);
                    isComplete = true;
                }).AddTo(engine);
            }
        }

        public override bool Wait(AdvEngine engine)
        {
            return !isComplete;
        }
    }
}

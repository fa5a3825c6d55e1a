/*
 * Scenario effects that animate the camera named SpriteCamera through a CameraCurvePlayer. OnParse
 * points the base effect at that camera, then reads a target object name from Arg1, a duration
 * from Arg3, and a wait type from WaitType or, if that cell is empty, Arg6. OnStartEffect asks the
 * subclass which parameter to drive and its end value. If the camera is missing or the subclass
 * declines, the effect completes at once; otherwise the player's callback completes it. CameraMove
 * aims at a target object's scaled x position, and CameraZoom shrinks the orthographic size from
 * the value stored on the first zoom.
 */
#region

using System;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

#endregion

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public abstract class CameraBase : AdvCommandEffectBase
    {
        private const string TargetCameraName = "SpriteCamera";
        private const AdvEffectManager.TargetType TargetCameraType = AdvEffectManager.TargetType.Camera;

        private CustomCommandManager manager;
        private string targetObjectName;
        private float second;

        protected CameraBase(StringGridRow row, CustomCommandManager manager) : base(row)
        {
            this.manager = manager;
        }

        protected override void OnParse()
        {
            // targetName and targetType are base fields; setting them here makes the base effect
            // resolve the camera instead of an object named in the row.
            targetName = TargetCameraName;
            targetType = TargetCameraType;

            targetObjectName = ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            // The duration defaults to 0 when Arg3 is empty.
            second = ParseCellOptional(AdvColumnName.Arg3, 0f);

            if (!IsEmptyCell(AdvColumnName.WaitType))
            {
                ParseWait(AdvColumnName.WaitType);
            }
            else
            {
                ParseWait(AdvColumnName.Arg6);
            }
        }

        protected override void OnStartEffect(UnityEngine.GameObject target, AdvEngine engine,
            AdvScenarioThread thread)
        {
            if (target == null)
            {
                // Completing right away keeps the thread from waiting on an effect that never
                // starts.
                OnComplete(thread);
                return;
            }

            // 空ならナシ
            var targetObject = engine.EffectManager.FindTarget(AdvEffectManager.TargetType.Default,
                targetObjectName);

            CameraCurvePlayer.TargetParam targetParam;
            float to;
            if (!OnStartEffectSetupValue(target, targetObject, manager, out targetParam, out to))
            {
                OnComplete(thread);
                return;
            }

            // シーンがスタートしたときに指定された場所へ移動していて、
            // オブジェクトの削除再生成が行われない限りは同じインスタンスになる
            var scroll = target.GetComponent<CameraCurvePlayer>();
            // A player that already drives a different parameter is not reused, so for example a
            // zoom following a move gets its own component.
            if (scroll == null || scroll.Target != targetParam)
            {
                scroll = target.AddComponent<CameraCurvePlayer>();
            }

            var magnification = engine.GraphicManager.PixelsToUnits;
            var curve = manager.CameraMoveCurve;
            // The callback runs OnComplete when the curve player finishes, which releases any wait
            // parsed in OnParse.
            scroll.Initialize(targetParam, to, magnification, curve, this.second, () => { OnComplete(thread); });
        }

        protected abstract bool OnStartEffectSetupValue(UnityEngine.GameObject targetCamera,
            UnityEngine.GameObject targetObject, CustomCommandManager manager, out CameraCurvePlayer.TargetParam
            targetParam, out float to);
    }

    public class CameraMove : CameraBase
    {
        public CameraMove(StringGridRow row, CustomCommandManager manager) : base(row, manager)
        {
        }

        protected override bool OnStartEffectSetupValue(UnityEngine.GameObject targetCamera,
            UnityEngine.GameObject targetObject, CustomCommandManager manager, out CameraCurvePlayer.TargetParam
            targetParam, out float to)
        {
            targetParam = CameraCurvePlayer.TargetParam.LocalPositionX;
            to = 0f;

            // targetObject is null when Arg1 is empty or names nothing, and then no move is made.
            if (targetObject != null)
            {
                // Stays 1 when the object has neither a graphic layer nor a graphic object
                // component.
                var pixcelsToUnits = 1f;
                var layer = targetObject.GetComponent<AdvGraphicLayer>();
                if (layer != null)
                {
                    pixcelsToUnits = layer.Manager.PixelsToUnits;
                }
                else
                {
                    var graphic = targetObject.GetComponent<AdvGraphicObject>();
                    if (graphic != null)
                    {
                        pixcelsToUnits = graphic.PixelsToUnits;
                    }
                }

                // 場所が変更されている場合はユニット換算で扱う
                to = targetObject.transform.position.x*pixcelsToUnits;
                return true;
            }
            return false;
        }
    }

    public class CameraZoom : CameraBase
    {
        private const string KeyOrthographicSizeDefault = "OrthographicSizeDefault";

        private bool isEmptyArg2;
        private float addSize;

        public CameraZoom(StringGridRow row, CustomCommandManager manager) : base(row, manager)
        {
        }

        protected override void OnParse()
        {
            base.OnParse();
            // An empty Arg2 means no zoom; OnStartEffectSetupValue then returns false so the
            // effect completes at once.
            if (IsEmptyCell(AdvColumnName.Arg2))
            {
                isEmptyArg2 = true;
                return;
            }
            isEmptyArg2 = false;
            addSize = ParseCellOptional(AdvColumnName.Arg2, 0f);
        }

        protected override bool OnStartEffectSetupValue(UnityEngine.GameObject targetCamera,
            UnityEngine.GameObject targetObject, CustomCommandManager manager, out CameraCurvePlayer.TargetParam
            targetParam, out float to)
        {
            targetParam = CameraCurvePlayer.TargetParam.OrthographicSize;
            to = 0f;

            if (isEmptyArg2)
            {
                return false;
            }

            // デフォルトの値が設定されていなければ覚えておく
            if (!manager.TempStorage.Contains(KeyOrthographicSizeDefault))
            {
                // Only the first zoom stores the camera's current size, so every later zoom is
                // measured from that stored value, not from the current one. Example: stored 5 and
                // Arg2 1.5 give 3.5; a later zoom with Arg2 0 returns to 5.
                var camera = targetCamera.GetComponent<UnityEngine.Camera>();
                manager.TempStorage.Push(KeyOrthographicSizeDefault, camera.orthographicSize);
            }

            // シーン開始時のカメラのサイズから指定された分だけ小さくする
            to = manager.TempStorage.Get<float>(KeyOrthographicSizeDefault) - addSize;
            return true;
        }
    }
}

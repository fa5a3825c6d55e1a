/*
 * Holds one app-wide set of screen-mask flags in a reactive property. Callers switch flags on and
 * off, and every GameObject passed to BindTo is shown while any flag is set and no error dialog is
 * open.
 */
using Assets.Scripts.Application.Dialog;
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// ローディング中表示の管理クラス 
    /// </summary>
    public static class ObjectScreenMask
    {
        static readonly ReactiveProperty<ScreenMask> ObjectMask = new ReactiveProperty<ScreenMask>(ScreenMask.None);

        public static void LoadingObjectOn(ScreenMask mask)
        {
            if (mask == ScreenMask.None) return;
            ObjectMask.Value |= mask;
        }

        public static void LoadingObjectOff(ScreenMask mask)
        {
            if (mask == ScreenMask.None) return;
            var t = (int)mask;
            // Clearing drops the given bit and every lower bit too. For 4, n = 4 | 3 = 7, so bits
            // 1, 2 and 4 are all cleared.
            var n = t | (t - 1);
            ObjectMask.Value &= ~(ScreenMask)n;
        }

        public static void LoadingObjecClear()
        {
            ObjectMask.Value = ScreenMask.None;
        }
        
        public static ScreenMask GetMask()
        {
            return ObjectMask.Value;
        }
        
        public static void BindTo(GameObject obj)
        {
            // AddTo ends the subscription when obj is destroyed. The error-dialog check runs only
            // when the mask value changes.
            ObjectMask.Subscribe(mask => obj.SetActive(mask != ScreenMask.None && !DialogManager.Instance.HasErrorDialog())).AddTo(obj);
        }
    }
}

/*
 * Declares input-blocking reasons as flags, plus a global lock that switches UI behaviours on or
 * off. SharedInteractableState keeps a shared boolean that is false while any Lock call lacks its
 * matching Unlock. BindTo passes that value through an AsyncReactiveCommand's CanExecute into
 * SubscribeToLock. SubscribeToLock either calls Lock/UnLock with the given flag on a behaviour
 * implementing IOriginalLock, or sets the behaviour's enabled directly. Lock and Unlock must be
 * paired, since the count alone decides when input returns.
 */
using System;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    /// <summary>
    /// One bit a reason to block input; a control whose mask is above every bit raised in
    /// SharedInteractableMask stays usable.
    /// </summary>
    [Flags]
    public enum InteractableMask
    {
        None = 0,
        Default = 1 << 0,
        HeaderAndFooter = 1 << 1,
        DialogOver = 1 << 2,
        DialogOverDialog = 1 << 3,
        Sequence = 1 << 4,
        DialogAnimation = 1 << 5,
        Connecting = 1 << 6,
        DLIndicator = 1 << 7,
        ErrorResponse = 1 << 8,
        ErrorDialog = 1 << 9
    }

    /// <summary>
    /// Concrete, non-generic subclass marked Serializable so a mask value can be held in a
    /// serialized field.
    /// </summary>
    [Serializable]
    public class InteractableMaskReactiveProperty : ReactiveProperty<InteractableMask>
    {
        public InteractableMaskReactiveProperty()
        {}

        public InteractableMaskReactiveProperty(InteractableMask mask) : base(mask)
        {}
    }

    public static class AsyncReactiveCommandExtensions
    {
        public static IDisposable BindTo(
            this AsyncReactiveCommand<Unit> command,
            Behaviour behaviour, SharedInteractableState.LockFlag flag)
        {
            return command.CanExecute.SubscribeToLock(behaviour, flag);
        }
    }

    public static class UnityUIComponentExtensions
    {
        public static IDisposable SubscribeToLock(this IObservable<bool> source, Behaviour behaviour,
            SharedInteractableState.LockFlag flag)
        {
            return source
                .TakeWhile(x => behaviour != null)
                .SubscribeWithState(behaviour, (x, b) =>
                {
                    // Behaviours with their own lock handling receive the flag instead of having
                    // enabled overwritten.
                    var iol = b as SharedInteractableState.IOriginalLock;
                    if (iol != null)
                    {
                        if (x)
                        {
                            iol.UnLock(flag);
                        }
                        else
                        {
                            iol.Lock(flag);
                        }
                    }
                    else
                    {
                        b.enabled = x;
                    }
                });
        }
    }

    public static class SharedInteractableState
    {
        [Flags]
        public enum LockFlag
        {
            None = 0,
            State = 1,
            Mask = 2,
            CanExecute = 4
        }

        public interface IOriginalLock
        {
            void Lock(LockFlag flag);

            void UnLock(LockFlag flag);
        }

        /// <summary>
        /// Starts true, meaning unlocked; ReactiveProperty notifies only on change, so nested Lock
        /// calls emit once.
        /// </summary>
        static readonly ReactiveProperty<bool> share = new ReactiveProperty<bool>(true);
        static int lockCount;
        
        public static bool IsLocked
        {
            get { return !share.Value; }
        }

        public static void Lock()
        {
            lockCount++;
            share.Value = false;
        }

        public static void Unlock()
        {
            lockCount--;
            // Example: Lock, Lock, Unlock leaves the count at 1 and input still locked; the second
            // Unlock reaches 0 and releases.
            if (lockCount == 0)
            {
                share.Value = true;
            }
        }

        public static void BindTo(Behaviour behaviour)
        {
            // The command's CanExecute follows share, so the behaviour is locked with
            // LockFlag.State while share is false; AddTo disposes the subscription when the
            // behaviour's GameObject is destroyed.
            share
                .ToAsyncReactiveCommand()
                .BindTo(behaviour, LockFlag.State)
                .AddTo(behaviour);
        }
    }
}

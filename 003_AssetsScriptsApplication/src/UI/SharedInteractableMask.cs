/*
 * Keeps one shared InteractableMask and pushes a lock state to each bound IMaskable behaviour.
 * MaskOn, MaskOff and MaskClear change the shared bits; each change is checked again for every
 * bound behaviour against its own mask and sent to SubscribeToLock with LockFlag.Mask.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
	public static class SharedInteractableMask
	{ 
		static readonly ReactiveProperty<InteractableMask> sharedMask = new ReactiveProperty<InteractableMask>(InteractableMask.None);

		public interface IMaskable
		{
			InteractableMask GetInteractableMask();
		}

		static List<string> DebugCheck()
		{
			var list = new List<string>();
			foreach (InteractableMask mask in Enum.GetValues(typeof(InteractableMask))) {
				list.Add(mask + " : " + ((sharedMask.Value & mask) != 0 ? "ON" : "OFF"));
			}

			return list;
		}

		/// <summary>Interactableになる設定</summary>
		public static void MaskOn(InteractableMask mask)
		{
			sharedMask.Value |= mask;
		}

		/// <summary>Interactableを外れて、すべてのインタラクションを受けたくない設定</summary>
		public static void MaskOff(InteractableMask mask)
		{
			sharedMask.Value &= ~mask;
		}

		public static void MaskClear()
		{
			sharedMask.Value = InteractableMask.None;
		}

		public static void BindTo(Behaviour behaviour, IObservable<Unit> maskUpdateObservable = null)
		{
			if (behaviour is IMaskable) { // IMM-1475 maskableではないので、これがないと bug
				sharedMask
					.TakeWhile(_ => behaviour != null)
					.Select(mask => {
						// Example: a shared mask of 4 becomes 7; a behaviour mask of 2 fits inside
						// 7, so the value sent is false, while a mask of 8 does not fit, so the
						// value sent is true.
						var rhs = (InteractableMask)MakeBitMask((int)mask);
						var maskable = (behaviour as IMaskable).GetInteractableMask();
						// HasFlag is true when every bit of the behaviour's mask is in rhs, so a
						// behaviour mask of None always sends false.
						return !rhs.HasFlag(maskable);
					})
					.SubscribeToLock(behaviour, SharedInteractableState.LockFlag.Mask)
					.AddTo(behaviour);

				if (maskUpdateObservable != null) {
					maskUpdateObservable
						.Subscribe(_ => {
							// Sends the unchanged value again so that every bound behaviour reads
							// GetInteractableMask once more; a plain assignment of an equal value
							// would not notify.
							sharedMask.SetValueAndForceNotify(sharedMask.Value);
						})
						.AddTo(behaviour);

				}
			}
		}

		static int MakeBitMask(int v)
		{
			//NOTE : If bit is 0 (no enum), put 0.
			if (v == 0) {
				return v;
			}

			// Copies the highest set bit into every lower bit, for example 4 becomes 7 and 8
			// becomes 15.
			v |= (v >> 1);
			v |= (v >> 2);
			v |= (v >> 4);
			v |= (v >> 8);
			v |= (v >> 16);
			return v;
		}
	}
}

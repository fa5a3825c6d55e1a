/*
 * Hands out the text-edit windows for a profile's full name, nickname and comment, each assigned
 * in the inspector. Each Setup method passes its initial values to Activate, which enables the
 * assigned component, opens it with those values and returns it as ITextEditWindow. When a window
 * is not assigned, Activate returns an object whose observables never emit, so callers can still
 * subscribe without null checks but receive no events.
 */
using System;
using System.Collections.ObjectModel;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
	public class WindowTemplate : MonoBehaviour
	{
		[SerializeField] private TextEditWindow windowToEditFullname;
		[SerializeField] private TextEditWindow windowToEditNickname;
		[SerializeField] private TextEditWindow windowToEditComment;

		public ITextEditWindow SetupToEditFullname(Fullname initialValue)
		{
			// The last name is passed before the first name, so the window receives the values in
			// that order.
			return Activate(windowToEditFullname, initialValue.LastName, initialValue.FirstName);
		}

		public ITextEditWindow SetupToEditNickname(string initialValue)
		{
			return Activate(windowToEditNickname, initialValue);
		}

		public ITextEditWindow SetupToEditComment(string initialValue)
		{
			return Activate(windowToEditComment, initialValue);
		}

		static ITextEditWindow Activate(TextEditWindow targetComponent, params string[] initialValues)
		{
			if (targetComponent == null)
			{
				return new FakeTextEditWindow();
			}
			targetComponent.enabled = true;
			targetComponent.Open(initialValues);
			return targetComponent;
		}

		class FakeTextEditWindow : ITextEditWindow
		{
			public void Open(params string[] initialValues) { }
			public IObservable<Unit> ObserveClosed()
			{
				return Observable.Never<Unit>();
			}
			public IObservable<ReadOnlyCollection<string>> ObserveEditCompleted()
			{
				return Observable.Never<ReadOnlyCollection<string>>();
			}

			public IObservable<Unit> ObserveEditCanceled()
			{
				return Observable.Never<Unit>();
			}
		}
	}
}

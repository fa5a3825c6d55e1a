/*
 * Carries the feature id that an event screen is opened for, fixed at construction, plus a chapter
 * id that callers may set later and that defaults to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Util;
using Proto;
using Assets.Scripts.Application.AsyncLoading;
using Quanonia;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Event.Args
{
	public class EventArg
	{
		public readonly long featureId;
		public long chapterId;
		public EventArg(long featureId) {
			this.featureId = featureId;
		}
	}
	
}

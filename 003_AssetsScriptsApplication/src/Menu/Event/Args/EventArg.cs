using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.EventResult;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Util;
using Proto;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.USER.Service;
using Quanonia;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Domain;
using Assets.Scripts.Application.Tour;
using Assets.Scripts.Application.Notice;
using Assets.Scripts.Application.USER.Data;
using Cryptogram;
using Assets.Scripts.Application.Menu.GachaCommon.Args;

namespace Assets.Scripts.Application.Menu.Event.Args
{
	/// <summary>
	/// Argument for the event scene. featureId is fixed at construction. chapterId is a mutable
	/// field and stays 0 until assigned.
	/// </summary>
	public class EventArg
	{
		public readonly long featureId;
		public long chapterId;
		public EventArg(long featureId) {
			this.featureId = featureId;
		}
	}
	
}

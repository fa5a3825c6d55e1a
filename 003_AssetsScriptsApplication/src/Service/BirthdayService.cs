/*
 * Posts the two birthday receive calls and runs the optional callback only when the post brought
 * no error response and returned data. On failure the callback is skipped.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;

namespace Assets.Scripts.Application.Service
{
	public static class BirthdayService
	{
		public static IEnumerator RequestPostBirthFestivalReceive(Action onComplete = null)
		{
			var client = new SimpleHttpClient<Nocontent>("birthfestival/receive");
			yield return client.Post();

			// Nothing is stored, so the callback is the only sign of success.
			if (onComplete != null && client.ErrorResponse == null && client.Data != null)
			{
				onComplete();
			}
		}

		public static IEnumerator RequestPostBirthPlayerReceive(Action onComplete = null)
		{
			var client = new SimpleHttpClient<Nocontent>("birthplayer/receive");
			yield return client.Post();

			if (onComplete != null && client.ErrorResponse == null && client.Data != null)
			{
				onComplete();
			}
		}
	}
}

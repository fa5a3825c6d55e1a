using System;
using UnityEngine.Networking;

namespace Assets.Scripts.Application.Web
{
	/// <summary>
	/// A failed request, handed to HttpClient.Error listeners.
	/// </summary>
	public class HttpClientErrorException : Exception
	{
		public readonly UnityWebRequest Request;

		public HttpClientErrorException(UnityWebRequest request, string message) : base(message)
		{
			Request = request;
		}
	}
}

using UnityEngine;

namespace Sollevik
{
	/// <summary>
	/// The SDK's object in the scene: requests run as coroutines on it.
	/// </summary>
	public class ServiceObject : MonoBehaviour
	{
	}
}

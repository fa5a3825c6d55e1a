using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
	public partial class Window : MonoBehaviour, IWindow
	{
	}
}

/*
 * Declares an empty result level-up content component.
 */
using Dorvatro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ResultLevelupContentController : MonoBehaviour
    {
    }
}

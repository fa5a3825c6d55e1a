/*
 * Marker attribute with no members; because it is a PropertyAttribute, it can be placed on
 * serialized fields.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Util
{
	public class ReadOnlyAttribute : PropertyAttribute
	{
	};
}

/*
 * Keeps the staging layouts parented under this object and tracks the active one, whose enemy
 * transforms the two properties pass through. ChangePosition picks a layout by name and places the
 * players on it.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class MayaCamera_PositionController : MonoBehaviour
{
  [SerializeField]
  private MayaCamera_Position[] positions;
  public MayaCamera_Position currentPosition;

  public Transform EnemyPosition {
    get { return currentPosition != null ? currentPosition.EnemyPosition : null; }
  }
  public Transform EnemyAimPosition {
    get { return currentPosition != null ? currentPosition.EnemyAimPosition : null; }
  }

  public void AddPosition(MayaCamera_Position position)
  {
    position.transform.parent = transform;
    // Copies into a list and back because the serialized array has a fixed length.
    var list = new System.Collections.Generic.List<MayaCamera_Position>(positions);
    list.Add(position);
    positions = list.ToArray();
	}

  public MayaCamera_Position FindPotision(string name)
  {
    return Array.Find(positions,
        (MayaCamera_Position a) => a.gameObject.name == name);
  }

	public void ChangePosition(string name, GameObject[] objects, int max)
	{
    // Matches ignoring case, unlike FindPotision. A miss leaves currentPosition null, so the enemy
    // properties then return null.
    currentPosition = Array.Find(positions,
        (MayaCamera_Position a) => a.gameObject.name.ToLower() == name.ToLower());
    if (currentPosition == null) {
      Debug.LogError("Error. Position is not found");
      return;
    }
    currentPosition.UpdatePlayerPositions(objects, max);
	}

}

/*
 * Holds one staging layout: locator transforms for two, three and four players, plus an enemy spot
 * and its aim point. Awake fills any unset locator set from the children of avatar/_2, _3 or _4
 * and sorts the children of enemy. UpdatePlayerPositions then snaps the given objects onto the set
 * chosen by player count.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MayaCamera_Position : MonoBehaviour
{
  public Transform EnemyPosition {
    get {
      return enemyPosition;
    }
  }
  public Transform EnemyAimPosition {
    get {
      return enemyAimPosition;
    }
  }

  void Awake ()
  {
    if (playerLocators2 == null)
      playerLocators2 = GetPlayerPositions(2);
    if (playerLocators3 == null)
      playerLocators3 = GetPlayerPositions(3);
    if (playerLocators4 == null)
      playerLocators4 = GetPlayerPositions(4);

    var enemy = gameObject.transform.Find("enemy");
    for(int i = 0; i < enemy.childCount; i++) {
      var child = enemy.GetChild(i);
      // Any child whose name contains enemy_Aim becomes the aim point. Every other child
      // overwrites enemyPosition, so the last such child wins.
      if (child.name.Contains("enemy_Aim"))
        enemyAimPosition = child;
      else
        enemyPosition = child;
    }
  }

  Transform[] GetPlayerPositions(int playerCount)
  {
    var parent = gameObject.transform.Find("avatar/_" + playerCount);
    if (parent == null)
      return null;

    List<Transform> ret = new List<Transform>();
    for(int i = 0; i < parent.childCount; i++)
      ret.Add(parent.GetChild(i));
    return ret.ToArray();
  }

  public void UpdatePlayerPositions(GameObject[] objects, int max)
  {
    Transform[] positions;

    switch(max) {
    // One player reuses the two-player layout and takes its first locator.
    case 1: positions = playerLocators2; break;
    case 2: positions = playerLocators2; break;
    case 3: positions = playerLocators3; break;
    case 4: positions = playerLocators4; break;
    default: return;
    }

    // Moves only as many objects as all three limits allow, so max 3 with 5 objects and 3 locators
    // moves 3.
    for(int i = 0, len = Mathf.Min(max, objects.Length, positions.Length); i < len; i++) {
      objects[i].transform.position = positions[i].position;
      objects[i].transform.rotation = positions[i].rotation;
    }

  }

  [SerializeField]
  Transform[] playerLocators2;
  [SerializeField]
  Transform[] playerLocators3;
  [SerializeField]
  Transform[] playerLocators4;

  [SerializeField]
  Transform enemyPosition;
  [SerializeField]
  Transform enemyAimPosition;
}

/*
 * A Unity component that, while Enable is true, adds up frame time and invokes ScheduledTimer once
 * more than 60 seconds have built up, then restarts the count; disabling pauses the count without
 * resetting it.
 */
using UnityEngine;
using System;

namespace Sollevik.Services {
  public class ActionLogSender : MonoBehaviour {
    public bool Enable { get; set; }

    private static float waiting = 60f; // 60s
    private float timer;

    public Action ScheduledTimer;

    void Start () {
      Amazon.UnityInitializer.AttachToGameObject(this.gameObject);
      timer = 0f;
    }

    void Update () {
      if (!Enable) {
	return;
      }
      timer += Time.deltaTime;
      if (timer > waiting) {
        if (ScheduledTimer != null) {
	  Debug.Log("Scheduled Timer fired");
	  ScheduledTimer.Invoke();
	}
	timer = 0f;
      }
    }
  }
}

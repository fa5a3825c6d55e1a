/*
 * Drives a Camera from one active MayaCamera_Locator at a time in LateUpdate, and does so in edit
 * mode too. The ChangeLocator variants switch the active locator after ending the previous one and
 * firing its end callback. QueueLocator lines up locators that start when the current one stops
 * playing. Shake adds a decaying random offset, and SetCameraEffect swaps the camera's filter
 * components.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
[ExecuteInEditMode]
public class MayaCamera_Converter : MonoBehaviour {

	public MayaCamera_Locator currentLocator;
	private float shakeMagnitude;
	private float endWaitTimer = 0;
	private Queue<AnimationQueue> animationQueue = new Queue<AnimationQueue>();
	private bool cameraEffectEndAtAnimationEnd = false;

	private class AnimationQueue {
		public string locationName;
		public Transform parentNode;
		public Action callback;
		public float ChangeWait = 0;
		public bool restartAnimation = true;
	}

	public float NormalizedTime {
		get{ return currentLocator.NormalizedTime; }
		set {currentLocator.NormalizedTime = value; }
	}

	private Action currentAnimationEndCallback = null;

	[SerializeField]
	private Camera _camera;

	[SerializeField]
	private MayaCamera_Locator[] locators;

	public void AddLocater(MayaCamera_Locator locater){
		locater.transform.parent = this.transform;
		var l = new List<MayaCamera_Locator>(locators);
		l.Add (locater);
		locators = l.ToArray ();
	}

	public MayaCamera_Locator FindLocator(string name){
		return Array.Find (locators, (a) => a.gameObject.name == name);
	}

	public bool ChangeLocator(string name, bool restart = true, Action endCallback = null){
		var locator = FindLocator (name);
		if (locator == null)
			return false;
		// Ending the current locator fires its pending end callback even when it is cut short.
		EndCurrentLocator ();
		currentLocator = locator;
		if(restart)
			currentLocator.Restart ();
		currentAnimationEndCallback = endCallback;
		return true;
	}

	public bool ChangeBossAppearLocator(string name, Action endCallback = null){
		var locator = FindLocator (name);
		if (locator == null)
			return false;
		EndCurrentLocator ();
		currentLocator = locator;
		currentLocator.Restart ();
		currentAnimationEndCallback = endCallback;
		// After the boss locator stops, LateUpdate waits these 0.5 seconds before ending it.
		endWaitTimer = 0.5f;
		return true;
	}

	public bool ChangeLocator(string name, Transform parent, bool restart = true, Action endCallback = null){
		if (ChangeLocator (name, restart, endCallback)) {
			// A null parent leaves the locator in place. Otherwise it gets an identity local
			// transform under parent until EndCurrentLocator moves it back under this object.
			if (parent != null) {
				currentLocator.transform.parent = parent;
				currentLocator.transform.localPosition = Vector3.zero;
				currentLocator.transform.localRotation = Quaternion.identity;
				currentLocator.transform.localScale = Vector3.one;
			}
			return true;
		}
		return false;
	}

	public bool ChangeLocatorWithEffect(string name, Transform parent, string effectName, Action endCallback = null){
		var ret = ChangeLocator (name, parent, true, endCallback);
		// The effect is applied even if the locator was not found. The flag below makes
		// EndCurrentLocator remove it again.
		SetCameraEffect (effectName);
		cameraEffectEndAtAnimationEnd = true;
		return ret;
	}

	public void QueueLocator(string name, bool restart = true, Action endCallback = null){
		// FindLocator compares names exactly, so a lowercased entry only resolves to a lowercase
		// GameObject name. parentNode is left null, so queued locators are not reparented.
		animationQueue.Enqueue (new AnimationQueue(){locationName = name.ToLower(), restartAnimation = restart, callback = endCallback});
	}

	public void Shake(float magnitude){
		shakeMagnitude = magnitude;
	}

	void Awake(){
		if (_camera == null) {
			_camera = GetComponent<Camera> ();
		}
	}
	// Update is called once per frame
	void LateUpdate () {
		if (currentLocator == null)
			return;
		currentLocator.UpdateCameraDetail (_camera);

		// Example: a magnitude of 1 decays to 0.9, 0.81 and so on, offsetting the camera for 7
		// frames until 0.478 falls under the 0.5 cut-off.
		if (shakeMagnitude > 0.5f) {
			shakeMagnitude *= 0.9f;
			var angle = UnityEngine.Random.value * Mathf.PI * 2;
			_camera.gameObject.transform.Translate (Mathf.Sin (angle) *shakeMagnitude, Mathf.Cos (angle)*shakeMagnitude, 0);
		}

		if (!currentLocator.IsPlaying) {
			if (endWaitTimer > 0) {
				endWaitTimer -= Time.deltaTime;
				return;
			}
			// This runs each frame while the locator is stopped and the queue is empty. The
			// callback is cleared after its first call, so it fires only once.
			EndCurrentLocator ();
			if (animationQueue.Count > 0) {
				var q = animationQueue.Dequeue ();
				ChangeLocator (q.locationName, q.parentNode, q.restartAnimation, q.callback);
			}
		}
		
	}

	void EndCurrentLocator(){
		if (currentLocator == null)
			return;
		currentLocator.transform.parent = this.transform;
		if (cameraEffectEndAtAnimationEnd) {
			SetCameraEffect (null);
			cameraEffectEndAtAnimationEnd = false;
		}
		if (currentAnimationEndCallback != null) {
			currentAnimationEndCallback ();
			currentAnimationEndCallback = null;	
		}

	}

	public void SetCameraEffect(string name){
		var componentsInCamera = _camera.gameObject.GetComponents<Component> ();
		// Clears the previous effect's CameraFilterPack components; Unity's Destroy removes them
		// at the end of the frame.
		componentsInCamera = Array.FindAll (componentsInCamera, (a) => a.GetType ().Name.IndexOf ("CameraFilterPack") > -1);
		foreach(var component in componentsInCamera){
			Destroy (component);
		}
		if (!string.IsNullOrEmpty (name)) {
			// Every non-Transform component of the prefab is added to the camera, and its public
			// fields are copied by reflection. Properties and non-public fields are not carried
			// over.
			var prefab = Resources.Load ("InBuild/Camera/Effect/" + name) as GameObject;
			var components = prefab.GetComponents<Component> ();
			components = Array.FindAll (components, (a) => a.GetType () != typeof(Transform));
			foreach (var componentOldWay in components) {
				var type = componentOldWay.GetType ();
				var newComponent = _camera.gameObject.AddComponent (type);
				var fields = type.GetFields ();
				foreach (var field in fields) {
					field.SetValue (newComponent, field.GetValue (componentOldWay));
				}
			}
		}
	}
}

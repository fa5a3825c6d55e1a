/*
 * Plays a camera animation clip and copies the pose of an animated child locator onto a Unity
 * camera. Create builds the object, its Animation and the locator child, and Awake finds them
 * again when the object is loaded. Callers set NormalizedTime or call Restart, then call
 * UpdateCameraDetail.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MayaCamera_Locator : MonoBehaviour
{
  public float NormalizedTime {
    get {
      return cameraAnimation[cameraAnimation.clip.name].normalizedTime;
    }
    set {
      cameraAnimation[cameraAnimation.clip.name].normalizedTime = value;
    }
  }

  public static MayaCamera_Locator Create(AnimationClip clip)
  {
    MayaCamera_Locator ret = new GameObject(clip.name).AddComponent<MayaCamera_Locator>();
    ret.cameraAnimation = ret.gameObject.AddComponent<Animation>();
    ret.cameraAnimation.clip = clip;
    ret.cameraAnimation.AddClip(clip, clip.name);
    ret.locator = new GameObject("toUnity_Locator").transform;
    ret.locator.parent = ret.transform;
    return ret;
  }

  public bool IsPlaying {
    get {
      if (cameraAnimation == null)
        return false;
      return cameraAnimation.isPlaying;
    }
  }

  void Awake()
  {
    cameraAnimation = GetComponent<Animation>();
    if (locator == null && transform.childCount > 0) {
      locator = transform.GetChild(0);
    }
  }

  public void Restart()
  {
    cameraAnimation.Stop();
    cameraAnimation.Play(PlayMode.StopSameLayer);
  }

  public void UpdateCameraDetail(Camera camera)
  {
    if (camera == null)
      return;

    camera.transform.position = locator.position;
		camera.transform.rotation = locator.rotation;
    // After copying, the camera is turned half a turn about Y. The near plane, far plane and field
    // of view are read from the locator's local scale x, y and z.
    camera.transform.Rotate(0, 180, 0);
		camera.nearClipPlane = locator.localScale.x;
		camera.farClipPlane = locator.localScale.y;
    camera.fieldOfView = locator.localScale.z;
  }

  [SerializeField]
  private Transform locator;

  private Animation cameraAnimation;
}

using UnityEngine;

#pragma warning disable 219

namespace Effect {
/// <summary>
/// Plays a legacy clip once after a delay: Update accumulates time until it reaches timer, then
/// Results adds the clip to the Animation and plays it. OnEnable resets the countdown so each
/// re-enable plays it again, and OnDisable moves the clip's state to its end.
/// </summary>
public class AnimationStart : MonoBehaviour {
  // For Inspector
  [SerializeField] private Animation animation;

  [SerializeField] private AnimationClip clip;
  [SerializeField] private float timer;

  // For Updata()
  private float thisTime;
  private float deltaTime;
  private bool  updateFlg = true;

  // 初期化
  void Start() {
    if (this.animation == null || this.clip == null) {
      base.enabled = false;
      return ;
    }

    // The legacy Animation component only plays legacy clips, so a non-legacy clip disables the
    // component.
    if (!this.clip.legacy) {
      Debug.LogError(this.name + "(AnimationStart) : Clip is not legacy. \"" + this.clip.name + ".clip\"");
      base.enabled = false;
      return ;
    }
  }

  // 処理
  void Update() {
    if (!this.updateFlg) return ;

    this.thisTime += Time.deltaTime;

    if (thisTime >= this.timer) {
      Results();
    }
  }

	//	enableになったとき.(Start()より後に呼び出されます.)
	void OnEnable() {
		ResetStatus();
	}

	//	disableになったとき.
	void OnDisable() {
		// The indexer yields null until Results has added the clip, hence the check.
		AnimationState state = this.animation[ this.clip.name];
		if (state != null)
		{
			state.time = this.clip.length;
		}
	}

	//	再生状況をリセット.
	public void ResetStatus() {
		this.thisTime = 0.0f;
		this.updateFlg = true;
	}
	
  void Results() {
    this.animation.AddClip(this.clip, this.clip.name);
    this.animation.Play(this.clip.name);

    this.updateFlg = false;
  }
}

}

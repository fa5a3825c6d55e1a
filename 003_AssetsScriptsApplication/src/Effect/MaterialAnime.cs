/*
 * Animates a private copy of a material: Start clones material and assigns the clone to each
 * target's MeshRenderer, SkinnedMeshRenderer or RawImage, and each Update sets every listed
 * property from a curve or gradient sampled at normalized time. That time is (elapsed - delay) /
 * animeTime, and passing 1 either wraps for Loop or holds at 1 for None. The clone is destroyed in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 219

namespace Effect {
	[System.Serializable]
	public class MaterialAnimeproperty{
		public enum Mode{
			Float,
			Color
		}
		public Mode PropertyType;
		public string propertieName;
		public Gradient color;
		public float maxVal = 1;
		public AnimationCurve curve = new AnimationCurve(new Keyframe(0, 1),new Keyframe(1,1));
	}
	public class MaterialAnime : MonoBehaviour {
		public enum Mode{
			None,
			Loop
		}
		//	アニメーションのループモード
		public Mode EndMode;
		//	アニメーションの自動再生時間
		public float animeTime = 1.0f;
		//	起動後の再生開始遅延時間
		public float startTime = 0;
		public Material material;
		//	処理を行うMaterialAnimepropertyを設定
		public MaterialAnimeproperty[] materialAnimeproperties = new MaterialAnimeproperty[1];
		[FormerlySerializedAs("gameObject")]
		public GameObject[] targetObjects;	//	処理を行うオブジェクトを指定
		Material material_temp;	//	処理を行うオブジェクトにセットするマテリアル(material)のコピー
		float thisTime = 0;	//	このパーティクルが生成されてからの経過時間を格納
		float graphTime = 0;// グラフの再生位置
		float delayTime = 0;// 遅延時間
		
	// 初期化
	void Start () {
		if(material == null){
			base.enabled = false;
			return;
		}
		//	変数の初期化
		this.delayTime = startTime;
		
		this.material_temp = (Material)Instantiate(material);

		foreach (UnityEngine.GameObject item in targetObjects)
        {
            if (item == null)
            {
                continue;
            }

            var meshRenderer = item.GetComponent<UnityEngine.MeshRenderer>();
            var skinnedMeshRenderer = item.GetComponent<UnityEngine.SkinnedMeshRenderer>();
            var rawimage = item.GetComponent<UnityEngine.UI.RawImage>();
            if (meshRenderer != null)
            {
                // sharedMaterial makes every target use the same single clone, leaving the source
                // asset untouched.
                meshRenderer.sharedMaterial = material_temp;
            }
            if (skinnedMeshRenderer != null)
            {
                skinnedMeshRenderer.sharedMaterial = material_temp;
            }
            if (rawimage != null)
            {
                rawimage.material = material_temp;
            }
        }
		//	初期状態時のマテリアルの状態を代入
		UpdateMaterial();
	}
	
	// 処理
	void Update () {
		
		this.thisTime += Time.deltaTime;
		//	まだ始まってないなら抜ける
		if(thisTime <delayTime)return;
		// E.g. startTime 0.5, animeTime 2 and 1.5 s elapsed give 0.5, halfway along each curve.
		this.graphTime = (this.thisTime - this.delayTime) / this.animeTime;

		//	進行していて終了判定ならmaterialのアニメーションを終了させる
		if (1.0f < this.graphTime) {
		AnimeEndMode();
		}
		
		UpdateMaterial(this.graphTime);
	}
			
		void UpdateMaterial(float gTime = 0){
			foreach (var item in materialAnimeproperties)
			{
				switch(item.PropertyType){
				case MaterialAnimeproperty.Mode.Float:
					// The curve value scales maxVal; the default curve is flat at 1, so it yields
					// maxVal throughout.
					material_temp.SetFloat(item.propertieName, item.curve.Evaluate(gTime)*item.maxVal);
					break;
				case MaterialAnimeproperty.Mode.Color:
					material_temp.SetColor(item.propertieName, item.color.Evaluate(gTime));
					break;
				}
			}
		}
		void AnimeEndMode(){
			switch(EndMode){
			case Mode.Loop:
				// Zeroing the delay means it applies only before the first cycle; subtracting 1
				// keeps the overshoot, e.g. 1.1 becomes 0.1.
				this.thisTime = 0;
				this.delayTime = 0;
				this.graphTime -= 1;
				break;
			case Mode.None:
				// thisTime keeps growing, so every later frame lands here again and re-applies the
				// end values.
				this.graphTime = 1;
				break;
			}
		}
		/// <summary>
		/// 外部よりアニメを無理やり終わらせる際に呼ぶ
		/// </summary>
		public void AnimeEnd(){
			// Update adds deltaTime before computing, so the next frame sees a value just above 1
			// and runs the end mode.
			this.thisTime = 1*animeTime+delayTime;
		}
	void OnEnable(){
		this.thisTime = 0;
		this.graphTime = 0;
		this.delayTime = startTime;
		// Unity calls OnEnable before Start on first activation, when the clone does not exist
		// yet.
		if(this.material_temp != null) {
		UpdateMaterial(0);
		}
    }

		void OnDestroy() {
			// マテリアルのコピーを削除
			if(this.material_temp != null) {
				// Instantiated materials are not freed with the GameObject, so the clone is
				// destroyed explicitly.
				Destroy(this.material_temp);

				this.material_temp = null;
			}
		}
	}

}

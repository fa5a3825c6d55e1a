/*
 * Plays the effect of a cell being drawn into the central circle, using pooled copies of one
 * sprite prefab. StartChargeEffect takes an inactive copy or makes a new one and places it at the
 * origin at half size. It then runs a DOTween sequence: a wait, a move to the target, a grow, and
 * a growing child sprite. At the end the copy is hidden, which returns it to the pool, and
 * onComplete is called.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using DG.Tweening;
using System.Linq;
using System;

namespace Assets.Scripts.Application.GameMain {

	/// <summary>
	/// 中央の魔法陣が、周りのセルを吸いこむアニメーション操作クラス
	/// </summary>
	public class ChargeEffectRootController : MonoBehaviour {

		List<SpriteRenderer> chargeEffects = new List<SpriteRenderer> ();

		public SpriteRenderer chargeEffectPrefab;

		public void StartChargeEffect (Vector3 origin, Vector3 target, System.Action onComplete) {

			SpriteRenderer effect = null;
			if (chargeEffects.Any()) {
				effect = chargeEffects.FirstOrDefault (arg => !arg.gameObject.activeSelf);
			}

			if (effect == null) {
				effect = Instantiate (chargeEffectPrefab);
				effect.transform.SetParent (this.transform);
				effect.transform.localScale = Vector3.one * 100;
				chargeEffects.Add (effect);
			}

			effect.transform.localScale = Vector3.one * 50;

			effect.transform.position = origin;
			effect.color = Color.white;
			effect.gameObject.SetActive (true);

			var childRender = effect.transform.GetChild (0).GetComponent<SpriteRenderer> ();
			childRender.transform.localScale = Vector3.one * 0.5f;
			// The child stays invisible until the move and grow steps are done.
			childRender.color = Color.clear;

			// Example: a wait of 0.65 s gives a duration of 0.6, a first pause of 0.1 and three
			// 0.2 s steps, so the whole sequence lasts 0.7 s.
			var duration = GameMainManager.GetInstance ().animationDurationList.ChargeEffectWait;
			duration -= 0.05f;


			var seq = DOTween.Sequence ();
			var time = duration / 3f;

			seq.AppendInterval (duration / 6f);
			seq.Append (effect.transform.DOMove (target, time).SetEase (Ease.InQuad));
			seq.Append (effect.transform.DOScale (Vector3.one * 100, time).SetEase (Ease.InQuad));


			seq.AppendCallback (() => {
				childRender.color = Color.white;
			});
			seq.Append (childRender.transform.DOScale (Vector3.one, time).SetEase (Ease.InQuad));
			seq.AppendCallback (() => {
				effect.gameObject.SetActive (false);
				onComplete ();
			});
		}
	}
}

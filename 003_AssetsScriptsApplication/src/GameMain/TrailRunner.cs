/*
 * Moves pooled effect objects along a Hermite curve as coroutines and hides them when done. There
 * are three pools: plain particle effects, particle effects keyed by ColorType, and sprite
 * renderers that also scale during the run. Each entry point reuses the first inactive object in
 * its pool, or instantiates one under this transform. It then runs StartTrailInternal, waits
 * endDelay, deactivates the object and calls onComplete. An inactive object counts as free, so
 * anything else that disables a pooled object mid-run hands it to the next caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Assets.Scripts.Application.Service;

using DG;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain {
	public class TrailRunner : MonoBehaviour {

		[SerializeField]
		private ParticleSystem effectPrefab;
		[SerializeField]
		private ColorObjectSet[] colorEffects;

		[SerializeField]
		private SpriteRenderer spriteTrailPrefab;

		private List<ParticleSystem> effectCache = new List<ParticleSystem>();

		private Dictionary<ColorType, List<ParticleSystem>> colorEffectCache = new Dictionary<ColorType, List<ParticleSystem> >();
		private List<SpriteRenderer> spriteCacahe = new List<SpriteRenderer>();

		public bool IsPlayTrail {
			get {
				// Checks only the plain pool; colored and sprite trails are not counted.
				return effectCache.Any(arg => arg.gameObject.activeSelf);
			}
		}
		/// <summary>
		/// Returns an enumerator the caller must run with StartCoroutine; onComplete is called
		/// without a null check.
		/// </summary>
		public IEnumerator StartRunTrail(HermiteParam param, System.Action onComplete, float scale = 1f, float startDelay = 0f, float endDelay = 0f) {
			var target = effectCache.FirstOrDefault(arg => !arg.gameObject.activeSelf);
			if (target == null) {
				target = GameObject.Instantiate(effectPrefab);
				target.transform.SetParent(this.transform);
				this.effectCache.Add(target);
			}
			target.transform.localScale = Vector3.one * scale;
			yield return StartCoroutine(StartTrailInternal(target.gameObject, param, startDelay));
			yield return YieldCache.WaitForSeconds(endDelay);

			target.gameObject.SetActive(false);
			onComplete();
		}
		public IEnumerator StartRunTrail(HermiteParam param, System.Action onComplete, ColorType col, float scale = 1f, float startDelay = 0f, float endDelay = 0f) {

			if (!this.colorEffectCache.ContainsKey(col)) {
				this.colorEffectCache.Add(col, new List<ParticleSystem>());
			}
			var target = colorEffectCache[col].FirstOrDefault(arg => !arg.gameObject.activeSelf);
			if (target == null) {
				// colorEffects needs an entry for col, or First throws whenever this pool has no
				// free object.
				target = GameObject.Instantiate(colorEffects.First(arg => arg.colorType == col).obj).GetComponent<ParticleSystem>();
				target.transform.SetParent(this.transform);
				this.colorEffectCache[col].Add(target);
			}
			target.transform.localScale = Vector3.one * scale;
			yield return StartCoroutine(StartTrailInternal(target.gameObject, param, startDelay));

			
			yield return YieldCache.WaitForSeconds(endDelay);

			target.gameObject.SetActive(false);
			onComplete();
		}

		public IEnumerator StartRunTrailRoutine(HermiteParam param, System.Action onComplete, Sprite sprite, float scale = 1f, float scaleTo = 0f, float accel = 0f, float startDelay = 0f, float endDelay = 0f) {
			var target = this.spriteCacahe.FirstOrDefault(arg => !arg.gameObject.activeSelf);
			if (target == null) {
				target = GameObject.Instantiate(this.spriteTrailPrefab.gameObject).GetComponent<SpriteRenderer>();
				target.transform.SetParent(this.transform);
				this.spriteCacahe.Add(target);
			}
			target.sprite = sprite;
			// Multiplied by the grid's cell render scale so the sprite matches the current cell
			// size.
			target.transform.localScale = Vector3.one * scale * GameMainManager.GetInstance().DiscGridController.CellRenderScale;
			var seq = DOTween.Sequence();
			// The tween waits the same startDelay that StartTrailInternal waits, so scaling and
			// movement begin together.
			seq.AppendInterval(startDelay);
			seq.Append(target.transform.DOScale(Vector3.one * scaleTo * GameMainManager.GetInstance().DiscGridController.CellRenderScale, param.duration));
			yield return StartCoroutine(StartTrailInternal(target.gameObject, param, startDelay, accel));
			yield return YieldCache.WaitForSeconds(endDelay);

			target.gameObject.SetActive(false);
			onComplete();
		}

		/// <summary>
		/// Starts the routine on this component for callers that do not run coroutines themselves.
		/// </summary>
		public void StartRunTrail(HermiteParam param, System.Action onComplete, Sprite sprite, float scale = 1f, float scaleTo = 0f, float accel = 0f, float startDelay = 0f, float endDelay = 0f) {
			StartCoroutine(this.StartRunTrailRoutine(param, onComplete, sprite, scale, scaleTo, accel, startDelay, endDelay));
			
		}

		private IEnumerator StartTrailInternal(GameObject target, HermiteParam param, float startDelay = 0f, float accel = 0f) {
			target.SetActive(true);
			// Placed before the delay, so the object sits at the start point while waiting.
			target.transform.position = param.start;
			yield return YieldCache.WaitForSeconds(startDelay);
			float time = 0f;
			float speed = 1f;
			while (time < param.duration) {
				var end = param.end;
				// With a target object the end point is re-read every frame, so the trail follows
				// it as it moves.
				if (param.targetObject != null) {
					end = param.targetObject.transform.position;
				}
				target.transform.position = HermiteCalculator.GetPointByHermite(param.start, end, param.startVec, param.endVec, time / param.duration);
				yield return YieldCache.WaitForEndOfFrame;
				// speed grows by accel every frame, so a positive accel ends the run sooner. With
				// accel 0 the run lasts param.duration seconds. A duration of 0 skips the loop
				// entirely.
				time += Time.deltaTime * speed;
				speed += accel;
			}
		}
	}
}

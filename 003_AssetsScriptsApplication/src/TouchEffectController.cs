/*
 * Each frame with a primary button or touch press spawns a pooled tap effect at the pointer,
 * scaled from screen pixels into this rect's size. The effect is polled every frame and returned
 * to the pool once none of its particle systems is still playing.
 */
using DigitalRuby.Pooling;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Assets.Scripts.Application
{
	public class TouchEffectController : MonoBehaviour
	{
		private const string tapEffectName = "tapfx";

		[SerializeField]
		private GameObject tapEffect;

		[SerializeField]
		private Camera camera;

		[SerializeField]
		private RectTransform myRectTransform;

		public TouchEffectController()
		{
		}

		private void OnDestroy()
		{
			SpawningPool.RemovePrefab("tapfx");
		}

		public void LateUpdate()
		{
			if (Input.GetMouseButtonDown(0))
			{
				this.CreateEffect(Input.mousePosition);
			}
		}

		private void CreateEffect(Vector3 pos)
		{
			GameObject gameObject = SpawningPool.CreateFromCache("tapfx");
			if (gameObject == null)
			{
				SpawningPool.AddPrefab("tapfx", this.tapEffect);
				gameObject = SpawningPool.CreateFromCache("tapfx");
				if (gameObject == null)
				{
					return;
				}
			}
			this.SetupEffect(gameObject);
			// Scales screen pixels to rect units, e.g. x 540 on a 1080-wide screen with a 720-wide
			// rect gives 360.
			pos.x *= this.myRectTransform.rect.width / (float)Screen.width;
			pos.y *= this.myRectTransform.rect.height / (float)Screen.height;
			pos.z = 0f;
			RectTransform component = gameObject.GetComponent<RectTransform>();
			component.anchoredPosition = pos;
		}

		private void SetupEffect(GameObject effect)
		{
			effect.transform.SetParent(base.transform, false);
			effect.SetActive(true);
			IDisposable subscription = null;
			// AddTo ties the subscription to the effect's lifetime; it is also disposed once the
			// effect goes back to the pool.
			subscription = this.gameObject.UpdateAsObservable().Subscribe(delegate
			{
				bool flag = false;
				ParticleSystem[] componentsInChildren = effect.GetComponentsInChildren<ParticleSystem>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					ParticleSystem particleSystem = componentsInChildren[i];
					if (particleSystem.isPlaying)
					{
						flag = true;
					}
				}
				if (!flag)
				{
					SpawningPool.ReturnToCache(effect);
					if (subscription != null)
					{
						subscription.Dispose();
					}
				}
			}).AddTo(effect);
		}
	}
}

/*
 * Base for pooled list pieces. The spawning-pool hooks for a fresh instance and for one taken from
 * the cache both run Initialize, and the hook for going back to the cache runs Release. Both clear
 * compositeDisposable, so subscriptions a subclass adds there last only for one use of the object.
 * ReturnToCache sends the object back through its container when one is set, and otherwise
 * straight to the SpawningPool.
 */
using Assets.Scripts.Application.Util;
using DigitalRuby.Pooling;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.Base
{
	public class PrefabControllerBase : MonoBehaviour
	{
		private UnityWeakReference<PrefabContainerBase> containerReference = new UnityWeakReference<PrefabContainerBase>(null);

		protected readonly CompositeDisposable compositeDisposable = new CompositeDisposable();



		public PrefabContainerBase Container
		{
			get
			{
				return containerReference.Target;
			}
			set
			{
				containerReference.Target = value;
			}
		}

		protected virtual void SpawningPoolInstantiated()
		{
			Initialize();
		}

		protected virtual void SpawningPoolRetrievedFromCache()
		{
			Initialize();
		}

		protected virtual void SpawningPoolReturnedToCache()
		{
			Release();
		}

		protected virtual void Initialize()
		{
			compositeDisposable.Clear();
		}

		protected virtual void Release()
		{
			compositeDisposable.Clear();
			Container = null;
		}

		protected virtual void OnDestroy()
		{
			compositeDisposable.Dispose();
			Container = null;
		}

		public void ReturnToCache()
		{
			var container = Container;
			if (container != null)
				container.DestroyInstance(gameObject);
			else
				SpawningPool.ReturnToCache(gameObject);
		}
	}
}

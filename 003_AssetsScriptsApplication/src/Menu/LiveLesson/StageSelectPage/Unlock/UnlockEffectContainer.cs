/*
 * Holds the serialized unlock-effect prefab, reports it as the only entry in the base class's
 * prefab list, and makes copies of it through the base class's generic CreateInstance, optionally
 * under a given parent.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Unlock
{
    public class UnlockEffectContainer : PrefabContainerBase
    {
        [SerializeField]
        private UnlockEffectController effectPrefab;

        public UnlockEffectController EffectPrefab
        {
            get { return effectPrefab; }
        }

        protected override IEnumerable<GameObject> Prefabs
        {
            get { yield return EffectPrefab.gameObject; }
        }

        public UnlockEffectController CreateInstance(Transform parent = null)
        {
            return CreateInstance<UnlockEffectController>(EffectPrefab.gameObject, parent);
        }
    }
}

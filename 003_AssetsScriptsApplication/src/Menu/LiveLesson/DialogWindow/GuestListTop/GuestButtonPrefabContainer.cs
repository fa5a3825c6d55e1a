/*
 * Supplies GuestButtonController rows from a single prefab through PrefabContainerBase. Prefabs
 * hands that one prefab to the base. CreateInstance returns the new row's controller, or null when
 * the base creates nothing. It also returns null when the instance lacks the controller component,
 * and that instance is passed to DestroyInstance.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop
{
    public class GuestButtonPrefabContainer : PrefabContainerBase
    {
        [SerializeField] private GuestButtonController prefab = null;

        public GuestButtonController Prefab
        {
            get => prefab;
        }

        protected override IEnumerable<GameObject> Prefabs
        {
            get
            {
                yield return Prefab.gameObject;
            }
        }

        public GuestButtonController CreateInstance(Transform parent)
        {
            var obj = CreateInstance(Prefab.gameObject, parent);
            if (obj == null) return null;

            var controller = obj.GetComponent<GuestButtonController>();
            if (controller == null)
            {
                DestroyInstance(obj);
                return null;
            }

            return controller;
        }
    }
}

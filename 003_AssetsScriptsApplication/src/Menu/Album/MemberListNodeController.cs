/*
 * Wraps one album member entry so that callers can show or hide it through a single serialized
 * root object.
 */
using System;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;



namespace Assets.Scripts.Application.Menu.Album
{
    public class MemberListNodeController : ControllerBase 
    {
        [SerializeField]
        private GameObject objectBase;


        /// <summary>
        /// objectBase must be assigned in the Inspector or this call fails.
        /// </summary>
        public void Enable(bool isEnable)
        {
            objectBase.SetActive(isEnable);
        }
    }
}

/*
 * Scene manager for the Event03 scene. It keeps a static Instance pointing at the live component,
 * and its start and end steps only defer to ManagerBase.
 */
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.EventInfo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Event03
{
    public class Event03SceneManager : ManagerBase
    {
        private static Event03SceneManager instance;

        public static Event03SceneManager Instance
        {
            get { return instance; }
        }

        private void Awake()
        {
            // Instance is valid only between Awake and OnDestroy, and is null before and after.
            instance = this;
        }
        private void OnDestroy()
        {
            instance = null;
        }

        /// <summary>
        /// シーン開始演出、初期化処理
        /// </summary>
        /// <param name="scene"></param>
        public override void StartScene(Scene.Base scene)
        {
            base.StartScene(scene);
        }

        /// <summary>
        /// シーン終了演出
        /// </summary>
        public override IEnumerator EndScene()
        {
            yield return base.EndScene();
        }
    }
}

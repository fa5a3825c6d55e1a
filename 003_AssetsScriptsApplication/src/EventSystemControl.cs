/*
 * Keeps one EventSystem in play across scene loads. Awake registers this component as Instance and
 * hooks sceneLoaded. After each load it makes the target EventSystem current and destroys the game
 * object of every other EventSystem found under the new scene's root objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Application
{
    /// <summary>
    /// シーン遷移で複数になるEventSystem削除
    /// </summary>
    public class EventSystemControl : MonoBehaviour
    {
        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static EventSystemControl Instance { get; private set; }

        [SerializeField]
        private EventSystem m_TargetEventSystem;
        /// <summary>
        /// The serialized reference is used first, then an EventSystem on this object, then any in
        /// the loaded scenes. The result is cached.
        /// </summary>
        public EventSystem TargetEventSystem
        {
            get {
                if (m_TargetEventSystem == null)
                {
                    m_TargetEventSystem = GetComponent<EventSystem>();
                    if (m_TargetEventSystem == null)
                    {
                        m_TargetEventSystem = FindObjectOfType<EventSystem>();
                    }
                }
                return m_TargetEventSystem;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Awake()
        {
            Instance = this;

            // シーンが遷移したタイミングで実行
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        /// <summary>
        /// Runs for every scene load, additive loads included.
        /// </summary>
        private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
        {
            RemoveEventSystemIfMultiple(scene);
        }

        /// <summary>
        /// 破棄
        /// </summary>
        private void OnDestroy()
        {
            // Unhooking keeps the static event from calling back into a destroyed component.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            Instance = null;
        }

        /// <summary>
        /// CanvasのAwakeがこの処理の後に行われている場合があるのでシーン遷移に対応
        /// </summary>
        /// <param name="scene"> シーン </param>
        private void RemoveEventSystemIfMultiple(UnityEngine.SceneManagement.Scene scene)
        {
            // イベントシステム確認
            if (EventSystem.current != TargetEventSystem)
            {
                // Cleared first so a disabled target leaves no EventSystem current, rather than a
                // stale one.
                EventSystem.current = null;
                if (TargetEventSystem.enabled)
                {
                    EventSystem.current = TargetEventSystem;
                }
            }

            //複数イベントシステムがある場合削除
            var unnecessaryEventSystems = scene.GetRootGameObjects()
                .SelectMany(go => go.GetComponentsInChildren<EventSystem>())
                .Where(es => es != TargetEventSystem);

            // Destroying the whole game object also removes anything else attached to it.
            // GetComponentsInChildren without its include-inactive flag skips inactive objects.
            foreach (var es in unnecessaryEventSystems)
            {
                Destroy(es.gameObject);
            }
        }
    }
}

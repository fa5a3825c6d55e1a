/*
 * Scene transition component for the profile scene, built on ManagerBase. ChangeScene asks
 * ManagerBase for a transition to a named scene, but only when a Sequence object exists. BackScene
 * marks the scene as done. EndSceneAsync wraps ManagerBase's EndScene coroutine as a stream.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class SceneTransition : ManagerBase, ISceneTransition
    {
        [SerializeField] string sceneName = string.Empty; //< 所属するシーンの名前

        public string SceneName
        {
            get { return sceneName; }
        }

        /// <summary>
        /// Hides the base property so outside callers can only read it; only this class writes it.
        /// </summary>
        public new bool IsDone
        {
            get { return base.IsDone; }
        }

        // Use this for initialization
        void Awake()
        {
            // Only a warning is logged, so an empty name does not stop the scene.
            if (string.IsNullOrEmpty(sceneName))
            {
                Debug.LogWarning("Scene name is not set.");
            }
        }

        public void ChangeScene(string nextSceneName)
        {
            if (nextSceneName == null)
                throw new ArgumentNullException("nextSceneName");

            // アニメーションの進行シーケンスを取得
            var sequence = FindObjectOfType<Sequence>();
            // Without a Sequence in the scene, the call does nothing and IsDone keeps its value.
            if (sequence != null)
            {
                // 画面を遷移する
                base.IsDone = SetNextScene(nextSceneName, null, false);
            }
        }

        public void BackScene()
        {
            base.IsDone = true;
        }

        #region ISceneTransition

        /// <summary>
        ///     シーンの終了処理を開始します。
        /// </summary>
        /// <returns>シーンを終了する監視可能なオブジェクト。</returns>
        public IObservable<Unit> EndSceneAsync()
        {
            // The coroutine starts only when the returned stream is subscribed.
            return Observable.FromCoroutine(EndScene);
        }

        #endregion
    }
}

/*
 * Serves as the result scene's own state: on entry it prepares thumbnails and stores a texture
 * maker in the field the result states share, each frame it turns a press into an OnMouseDown
 * event, and OnCompleteResult releases the texture maker and sets IsDone.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultState : GameResultStateBase
    {
        public bool IsDone { get; private set; }

        [SerializeField] private InputWrapper input;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            MenuResourceManager.InitializeThumbnail();

            TextureMakerController = SingletonBehaviour<MenuResourceManager>
                .Instance
                .CreateTextureMakerController("thumbnailicon", 20);
            TextureMakerController.Initialize();
        }

        private void Update()
        {
            if (MouseButtonDown())
            {
                CallEvent("OnMouseDown");
            }
        }

        private bool MouseButtonDown()
        {
            // In the editor the mouse button counts; elsewhere a press needs at least one touch
            // whose reported phase is Began.
            return UnityEngine.Application.isEditor ? input.MouseButtonDown : input.TouchCount > 0 ? input.TouchPhase == TouchPhase.Began : false;
        }

        public void OnCompleteResult()
        {
            TextureMakerController.Release();
            IsDone = true;
        }
    }
}

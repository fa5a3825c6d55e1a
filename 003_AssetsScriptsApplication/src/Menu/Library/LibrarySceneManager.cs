/*
 * Runs the library scene. It exposes itself through a static Instance, owns the thumbnail texture
 * maker, and sequences the scene with a two-state machine. TexMaker is created in InitializeScene,
 * and the controllers read it through Instance. StartScene initialises both controllers and
 * registers the Library state (build the cards, start the list with the detail view's Open as the
 * tap handler) and the Exit state. It also points the bottom return button at Exit. EndScene tears
 * the controllers down, releases all thumbnail textures and the maker, and sets IsDone.
 */
using System.Collections;
using System.Collections.Generic;
using Dorvatro;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Util;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Library
{
    public class LibrarySceneManager : ManagerBase
    {
        // interface.
        static LibrarySceneManager instance = null;
        /// <summary>
        /// Null before Awake and after OnDestroy, so readers outside that window get null.
        /// </summary>
        public static LibrarySceneManager Instance
        {
            get { return instance; }
        }

        //  fields
        // --------
        [SerializeField] BottomReturnBtnController bottomReturnBtnController;
        [SerializeField] LibraryController libraryController;
        [SerializeField] LibraryCardDetailController libraryCardDetailController;
        [SerializeField] int textureMakerTexNum;
        public TextureMakerController TexMaker { get; private set; }
        StateMachine stateMachine = new StateMachine();
        enum State
        {
            Library,
            Exit,
        }

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            instance = null;
        }

        void Update()
        {
            if (stateMachine != null)
            {
                stateMachine.Update();
            }
        }

        public void InitializeScene() 
        {
            MenuResourceManager.InitializeThumbnail();
			TexMaker = Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.CreateTextureMakerController("thumbnailicon", textureMakerTexNum);
            TexMaker.Initialize();
			// Marks the scene as running until EndScene sets it back to true.
			IsDone = false;
        }

        public override void StartScene(Base scene)
        {
		    base.StartScene(scene);

            this.libraryController.Initialize();
            this.libraryCardDetailController.Initialize();

            // Calls CreateLibraryCards before StartController, the order StartController needs, so
            // the cards are rebuilt each time this state is set.
            stateMachine.Register((int)State.Library, null, (prev, canon) => { this.libraryController.CreateLibraryCards(); this.libraryController.StartController(this.libraryCardDetailController.Open); }, null);
            // EndScene contains no yield, so calling it here runs its teardown at once.
            stateMachine.Register((int)State.Exit, null, (prev, canon) => { EndScene(); }, null);

            // The button only requests the Exit state; the state machine, stepped in Update each
            // frame, carries it out.
            bottomReturnBtnController.SetCloseAction(() => { stateMachine.SetNext((int)State.Exit); });
			bottomReturnBtnController.Enable(true);

            stateMachine.SetNext((int)State.Library);
        }

        public override IEnumerator EndScene()
        {
            this.libraryController.EndController();
            this.libraryCardDetailController.EndController();

            // Releases every thumbnail texture held by the resource manager, including the ones
            // the scroll list preloaded.
            Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
            TexMaker.Release();
	        IsDone = true;
            return base.EndScene();
        }
    }
}

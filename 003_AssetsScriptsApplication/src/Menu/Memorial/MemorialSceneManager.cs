/*
 * Drives the memorial photo list scene. StartScene keeps the stored stories whose master record is
 * a photo, sorts them with the saved sort and filter settings, and hands them to the scroll list.
 * The list's preloading shares this manager's texture maker and filename list. Selecting a row
 * marks the story as opened and targets the "memorialphoto" scene. It then downloads that photo's
 * resources behind a download indicator and sets IsDone. The return button and the back key also
 * set IsDone. EndScene releases every thumbnail texture and the texture maker.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Member.Common;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Dorvatro;
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Memorial
{
    public class MemorialSceneManager : ManagerBase
    {
        private static MemorialSceneManager  instance;

        public static MemorialSceneManager Instance => instance;

        /// <summary>
        /// Filenames of thumbnail textures requested by the scroll list's preloading. The list
        /// controller adds to it and removes from it.
        /// </summary>
        public List<string> LoadThumbnailTextureList = new List<string>();
        /// <summary>
        /// Passed to the preloader as the number of entries to stream beyond the visible range.
        /// </summary>
        public int ThumbnailCardListStreamNextNum = 2;

        private Common.TextureMakerController texMaker;

        public Common.TextureMakerController TexMaker => texMaker;

        [SerializeField]
        private UIButton returnButton;

        [SerializeField]
        private CardListButtonController cardlistButtonContller ;
        [SerializeField]
        private MemorialScrollListcontroller scrollListController ;

        /// <summary>
        /// Texture count handed to CreateTextureMakerController for the "thumbnailicon" maker.
        /// </summary>
        [SerializeField]
        private int textureMakerTexNum = 0; 

        [SerializeField]
        GameObject emptyTextObj;

        /// <summary>
        /// Set by the first accepted selection and never cleared in this class, so later taps are
        /// ignored.
        /// </summary>
        private bool isBlock;

        void Awake()
        {
            // StartScene reads the static Instance, so Awake must run first.
            instance = this;


            returnButton.OnClickAsObservable().Subscribe(
                _ =>
                {
                    IsDone = true;
                }
            );

            BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(
                () =>
                {
                   IsDone = true;
                }
            ).AddTo(this);

            emptyTextObj.SetActive(false);

        }

        private void OnDestroy()
        {
            instance = null;
        }

        public override void StartScene(Scene.Base scene)
        {
            base.StartScene(scene);

            MenuResourceManager.InitializeThumbnail();

            // The maker must exist before the scroll list builds nodes, because CreateNode passes
            // it to each thumbnail.
            texMaker = MenuResourceManager.Instance.CreateTextureMakerController(
                "thumbnailicon", textureMakerTexNum);

            texMaker.Initialize();
            
            var curSceneName = Instance.GetScene().GetSceneName();

            // A story missing from master data is logged and left out rather than failing later
            // lookups.
            List<Dorvatro.Story> tmpStoryList = UserService.StoredData.story.FindAll((Story c) =>
            {
                var tmpStoryMast = MasterUtil.GetStory(c.story_id);
                if (tmpStoryMast == null)
                {
                    Debug.LogErrorFormat("memorialMst is null {0}",c.story_id);
                    return false;
                }
                else
                {
                   return tmpStoryMast.media_type == StoryType.PHOTO;
                }
                
            });


            var initialSavedata = cardlistButtonContller.Load(curSceneName, "list",new SortFilterDialog.SettingOption()).savedata;

            // The callback runs whenever the sort or filter settings change. It re-sorts the same
            // photo-only list and toggles the empty message.
            cardlistButtonContller.OnInitailize(
                initialSavedata ,
                (savedata) =>
                {

                    List < Dorvatro.Story > tmpStoryList_New = SortFilterDialog.SortList(tmpStoryList, savedata.order, savedata.setting);

                    scrollListController.UpdateList(tmpStoryList_New);

                    emptyTextObj.SetActive(tmpStoryList_New.Count == 0);
                }
                
            );


            // Reads SettingData after OnInitailize, so the first display uses whatever settings
            // initialization produced.
            var savedata2 = cardlistButtonContller.SettingData.savedata;

            List<Dorvatro.Story> tmpStoryList2 = SortFilterDialog.SortList (tmpStoryList, savedata2.order, savedata2.setting);

            scrollListController.Active(tmpStoryList2);

            // Assigned only after Active, so rows can't trigger selection before the list has been
            // handed its data.
            scrollListController.onSelectNode = OnSelectNode;

            emptyTextObj.SetActive(tmpStoryList2.Count == 0);
        }


        public override IEnumerator EndScene()
        {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
            TexMaker.Release();

            yield return base.EndScene();
        }

        void OnSelectNode(int index, object data, ScrollListNode node)
        {
            if (isBlock)
            {
                return;
            }

            isBlock = true;

            var story = data as Story;

            // Recording the story as opened removes its "new" badge the next time the list is
            // shown.
            Memorial.DB.MemorialListManager.SetSelected(story.story_id);

           Instance.SetNextScene("memorialphoto", null, false);

            var masterStory = MasterUtil.GetStory(story.story_id);

            var memorialPhotoArg = MemorialPhotoArg.Create(masterStory.media_id);
 
            // With no photo data the method returns after the next scene is set but without
            // setting IsDone, so the scene stays put.
            if (memorialPhotoArg.memorialPhoto == null)
            {
                Debug.LogErrorFormat("memorialMst is null {0}", story.story_id);

                return;
            }

            Instance.SetJumpArg(memorialPhotoArg);
            StartCoroutine(PreLoadTexture(memorialPhotoArg));
        }


        private IEnumerator PreLoadTexture(MemorialPhotoArg memorialPhotoArg)
        {

            new List<string>(memorialPhotoArg.PreLoadResources).ForEach(
                        fileName =>
                        { 
                             // Each preload file is requested from the server as an asset bundle,
                             // with download-indicator tracking.
                             SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                                                    70100,
                                                    AsyncLoadingManager.Category.AssetBundle,
                                                    fileName,
                                                    fileName,
                                                    AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.AddDLIndicator);
                        }
                    );

            DLIndicatorManager.Create();
            DLIndicatorManager.Instance.Open(false, false, LoadingBarGroupController.DispMode.Downloading);
            // Waits until the indicator reports that all requested downloads are finished.
            yield return new WaitUntil(DLIndicatorManager.Instance.IsFinish);
            DLIndicatorManager.Instance.Close();
            DLIndicatorManager.Destroy();


            // Ending the scene only after the downloads means the photo scene starts with its
            // resources already fetched.
            Instance.IsDone = true;
        }
    }

}

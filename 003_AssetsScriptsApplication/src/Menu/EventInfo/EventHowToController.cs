/*
 * Event "how to" page built from master help entries. Setup routes the back key to the close
 * button, sets up the scroll list with a visibility callback that loads and unloads banner
 * textures, and merges each node's link stream into one handler. It also registers the list
 * teardown. Everything Setup creates goes into compositeDisposable: Cleanup clears it so Setup can
 * run again, while Dispose ends it for good.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.EventInfo.Args;
using Assets.Scripts.Application.UI;
using Quanonia;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.EventInfo
{
    public class EventHowToController : ControllerBase, IEventInfoController, IDisposable
    {
        [SerializeField]
        private EventScrollList scrollList;

        [SerializeField]
        UIButton closeButton;

        private CompositeDisposable compositeDisposable = new CompositeDisposable();

        protected override void OnInitailize()
        {
            base.OnInitailize();
            this.gameObject.SetActive(false);
        }

        public IObservable<Unit> OnCloseAsObservable()
        {
            return this.closeButton.OnClickAsObservable();
        }

        public void Active(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void Setup(Proto.FeatureTop feature)
        {
            BackKeyEvent.AsInterface()
                .RedirectTo(this.closeButton)
                .AddTo(this.compositeDisposable);

            // The scroll list, its node links and the visibility callback all index the same list,
            // so node i always maps to list[i].
            var featureData = MasterUtil.GetFeatureByFeatureId(feature.feature_id);
            var list = MasterUtil.GetFeatureHowToList(feature.feature_id);

            this.scrollList.onVisibleChanged = OnVisibleChangedCallback(featureData, list);
            this.scrollList.Initialize(list);

            { // Link
                var nodeLinks =
                    this.scrollList
                    .GetNodes<EventHowToListNode>()
                    .Select((node, i) => node.OnLinkAsObservable(list[i], featureData, this.compositeDisposable));

                this.compositeDisposable.Add
                (
                    Observable.Merge(nodeLinks)
                    .Subscribe(howto =>
                    {
                        var SceneMgr = EventInfoSceneManager.Instance;

                        // Scene links jump through ManagerAction; Reward and Ranking links switch
                        // this scene's menu. A failed jump or any other link type falls through to
                        // the error log.
                        switch ((MasterUtil.FeatureHowToLink)howto.link_type)
                        {
                            case MasterUtil.FeatureHowToLink.Scene:
                                {
                                    // Stores the JumpTo result in IsDone and returns only when it
                                    // succeeded.
                                    if (SceneMgr.IsDone = ManagerAction.JumpTo(SceneMgr, howto.link, null, false))
                                    {
                                        return;
                                    }
                                }
                                break;
                            case MasterUtil.FeatureHowToLink.Reward:
                                {
                                    SceneMgr.ChangeMenu(MenuType.Reward);
                                    return;
                                }
                            case MasterUtil.FeatureHowToLink.Ranking:
                                {
                                    SceneMgr.ChangeMenu(MenuType.Ranking);
                                    return;
                                }
                        }

                        Debug.LogErrorFormat("invalid howto link type:{0} or link:{1}", howto.link_type, howto.link);

                    })
                );
            }

            { // 後始末
                // Terminates the scroll list when Cleanup or Dispose runs.
                this.compositeDisposable.Add(Disposable.Create(() =>
                {
                    this.scrollList.Terminate();
                }));
            }
        }

        public bool IsShowReturnButton()
        {
            return false;
        }

        public void Show()
        {
            this.scrollList.ResetScroll();
        }

        /// <summary>
        /// Clear disposes every registration but keeps the container usable for the next Setup.
        /// </summary>
        public void Cleanup()
        {
            this.compositeDisposable.Clear();
        }

        public void Dispose()
        {
            this.compositeDisposable.Dispose();
        }

        /// <summary>
        /// Builds the visibility callback. Its banner cache is keyed by file name and is unloaded
        /// in full on cleanup, and a rebuild subject gets the index of each node that becomes
        /// visible.
        /// </summary>
        private Action<int, GameObject, bool> OnVisibleChangedCallback(Quanonia.Feature master, List<Quanonia.FeatureHowto> list)
        {
            var resources = new Dictionary<string, MenuResourceManager.TextureResource>();

            this.compositeDisposable.Add(Disposable.Create(() =>
            {
                foreach (var pair in resources)
                {
                    if (pair.Value != null)
                    {
                        MenuResourceManager.Instance.UnloadTexResource(pair.Value);
                    }
                }

                resources.Clear();
            }));

            var rebuilder = new Subject<int>();

            this.scrollList.SubscribeRebuild(rebuilder, list.Count)
            .AddTo(compositeDisposable);

            return (i, obj, visible) =>
            {
                var node = obj.GetComponent<EventHowToListNode>();

                if (node == null)
                {
                    Debug.LogError("node is null");

                    return;
                }

                // リソースをキャッシュに載せます
                var howto = list[i];
                MenuResourceManager.TextureResource res = null;

                // resource_id 0 means no banner: res stays null and nothing is loaded or unloaded
                // for that entry.
                if (howto.resource_id != 0)
                {
                    var fileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner45_600x440, ResourceBanner.Type.Event, howto.resource_id);

                    if (!resources.TryGetValue(fileName, out res))
                    {
                        res = new MenuResourceManager.TextureResource();
                        res.FileName = fileName;
                        res.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner45_600x440, fileName);

                        resources.Add(fileName, res);
                    }
                }

                // ノードの表示状態が変更されました
                if (visible)
                {
                    // The term is recomputed on each show, so a node refreshed later reflects the
                    // current time.
                    node.UpdateNode(list[i], MasterUtil.GetFeatureTerm(master, AppTimeUtil.Now), res);
                    rebuilder.OnNext(i);
                }
                // ノードが非表示になったのでリソースを解放する
                else
                {
                    if (res != null)
                    {
                        // Coroutines stop before the texture is unloaded; the cache entry stays
                        // and is reused when the node shows again.
                        node.StopAllCoroutines();
                        MenuResourceManager.Instance.UnloadTexResource(res);
                    }
                }
            };
        }
    }
}

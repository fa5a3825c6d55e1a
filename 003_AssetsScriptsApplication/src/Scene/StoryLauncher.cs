/*
 * Prepares and launches a story from master data. StoryLauncherArg reads the story's media type
 * and builds the matching model (adventure, movie theater or memorial photo), downloads its
 * missing resources behind a download indicator, and afterwards posts the read state.
 * StoryLauncher is an empty scene that branches on that argument. On the first pass it sets a jump
 * to the scene for the media type, passes the model as the jump argument and marks the argument
 * done. When it sees a done argument, it posts the read state and clears the downloads that
 * PreLoad requested under 70100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// StoryArgBaseを継承したクラスのシーン引数
    /// </summary>
    public class StoryLauncherArg
    {
        /// <summary>
        /// Private, so arguments come only from the Create overloads.
        /// </summary>
        private StoryLauncherArg()
        {
            UserCardId = 0L;
            IsDone = false;
        }

        /// <summary>
        /// ロード済みのストーリー
        /// </summary>
        public Quanonia.Story Story { get; private set; }

        /// <summary>
        /// ストーリーのメディアタイプ
        /// </summary>
        public MasterUtil.StoryMediaType MediaType { get; private set; }

        /// <summary>
        /// ストーリー(Adventure)のシーン制御モデル
        /// </summary>
        public AdventureModel AdventureModel { get; private set; }

        /// <summary>
        /// ストーリー(Movie)のシーン制御モデル
        /// </summary>
        public MovieTheaterArg MovieTheaterArg { get; private set; }

        /// <summary>
        /// ストーリー(Ar)のシーン制御モデル
        /// </summary>
        public MemorialPhotoArg MemorialPhotoArg { get; private set; }

        /// <summary>
        /// ユーザーカードID
        /// </summary>
        public long UserCardId { get; set; }

        /// <summary>
        /// シーンが終了して良しの許可
        /// </summary>
        public bool IsDone { get; set; }

        public static StoryLauncherArg Create(Quanonia.Story story)
        {
            // The media type is read from story.media_type, so story must not be null.
            var result = new StoryLauncherArg() { Story = story, MediaType = (MasterUtil.StoryMediaType)story.media_type };

            // At most one model is set; for any other media type all three stay null, so PreLoad
            // only calls onComplete and Branch sets no jump.
            switch (result.MediaType)
            {
                case MasterUtil.StoryMediaType.Story:
                    result.AdventureModel = AdventureModel.CreateFromStory(story);
                    break;
                case MasterUtil.StoryMediaType.Movie:
                    result.MovieTheaterArg = MovieTheaterArg.Create(story.media_id);
                    break;
                case MasterUtil.StoryMediaType.AR:
                    result.MemorialPhotoArg = MemorialPhotoArg.Create(story.media_id);
                    break;
            }

            return result;
        }

        public static StoryLauncherArg Create(long storyId)
        {
            return Create(MasterUtil.GetStory(storyId));
        }

        public static StoryLauncherArg Create(Dorvatro.Card userCard, Quanonia.Story story)
        {
            var result = Create(story);

            // For adventure stories the model from CreateFromStory is replaced by one built from
            // the user card and story id; other types keep their models.
            if (result.MediaType == MasterUtil.StoryMediaType.Story)
            {
                result.AdventureModel = AdventureModel.CreateFromUserCardId(userCard.id, story.id);
            }

            result.UserCardId = userCard.id;

            return result;
        }

        public static StoryLauncherArg Create(Dorvatro.Card userCard, long storyId)
        {
            var storyList = MasterUtil.GetStoryListFromCardId(userCard.card_id);
            // storyId must be in the card's story list; otherwise story is null and Create(story)
            // cannot read its media type.
            var story = storyList.FirstOrDefault(s => s.id == storyId);
            return Create(userCard, story);
        }

        public static StoryLauncherArg Create(long userCardId, long storyId)
        {
            // The card must exist in UserService.StoredData, because the next overload reads
            // card_id from it.
            var card = UserService.StoredData.card.FirstOrDefault(c => c.id == userCardId);
            return Create(card, storyId);
        }

        public IEnumerator PreLoad(Action onComplete = null)
        {
            object content = null;

            switch (MediaType)
            {
                case MasterUtil.StoryMediaType.Story:
                    content = AdventureModel;
                    break;
                case MasterUtil.StoryMediaType.Movie:
                    content = MovieTheaterArg;
                    break;
                case MasterUtil.StoryMediaType.AR:
                    content = MemorialPhotoArg;
                    break;
            }

            // Every early exit below still calls onComplete once, so a caller waiting on it goes
            // on in each case.
            if (null == content)
            {
                if (null != onComplete)
                {
                    onComplete();
                }

                yield break;
            }

            var preLoad = content as IStoryPreLoadContent;

            if (null == preLoad)
            {
                if (null != onComplete)
                {
                    onComplete();
                }

                yield break;
            }

            var resources = preLoad.PreLoadResources;

            if (null == resources)
            {
                if (null != onComplete)
                {
                    onComplete();
                }

                yield break;
            }

            // Only non-empty paths that Storage has not downloaded yet are fetched; if none
            // remain, no indicator is shown.
            var downloadResources = resources.Where(r => !string.IsNullOrEmpty(r) && !Singleton<Storage>.Instance.IsDownloaded(r)).ToList();

            if (!downloadResources.Any())
            {
                if (null != onComplete)
                {
                    onComplete();
                }

                yield break;
            }

            // The content's own PreLoadOption flags are added to the download-only and indicator
            // flags.
            var loadOption = AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.AddDLIndicator | preLoad.PreLoadOption;

            foreach (string path in downloadResources)
            {
                // A path that is already requested with the same options is not requested twice.
                if (SingletonBehaviour<AsyncLoadingManager>.Instance.IsExistRequest(path, null, loadOption))
                {
                    continue;
                }

                // StoryLauncher.Branch clears requests and loaded data under this same 70100.
                SingletonBehaviour<AsyncLoadingManager>.Instance.Request(70100, AsyncLoadingManager.Category.AssetBundle, path, null, loadOption);
            }

            DLIndicatorManager.Create();

            if (DLIndicatorManager.Instance)
            {
                DLIndicatorManager.Instance.Open(false, false, LoadingBarGroupController.DispMode.Downloading, true);
            }

            // Waits until the indicator reports finished, or stops waiting if the indicator no
            // longer exists.
            yield return new UnityEngine.WaitUntil(
                () => !DLIndicatorManager.Instance || DLIndicatorManager.Instance.IsFinish()
                );

            if (DLIndicatorManager.Instance)
            {
                DLIndicatorManager.Instance.Close();
            }

            DLIndicatorManager.Destroy();

            if (null != onComplete)
            {
                onComplete();
            }
        }

        public IEnumerator RequestPostReaded()
        {
            // Adventure stories post through the model, which decides whether a post is needed;
            // other media post by story id and UserCardId once StoryService allows it.
            if (MediaType == MasterUtil.StoryMediaType.Story)
            {
                if (AdventureModel == null || AdventureModel.IsAbort)
                {
                    yield break;
                }

                if (!AdventureModel.IsNeedRequestStoryRead)
                {
                    yield break;
                }

                yield return StoryService.RequestPostStoryRead(AdventureModel);
            }
            else
            {
                if (Story == null)
                {
                    yield break;
                }

                if (!StoryService.IsStoryCanPostRead(Story.id, UserCardId))
                {
                    yield break;
                }

                yield return StoryService.RequestPostStoryRead(Story.id, UserCardId);
            }
        }
    }

    /// <summary>
    /// ToStoryArgの情報をもとに、各ストーリーへ遷移するためのランチャーシーン(空シーン)
    /// </summary>
    public class StoryLauncher : BranchBase<StoryLauncherArg>
    {
        public StoryLauncher(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName(EmptyScene);
        }

        protected override void Branch(StoryLauncherArg arg)
        {
            // IsDone makes Branch two-phase: a fresh argument sets up the jump below and is marked
            // done, while a done argument (or null) ends the flow here.
            if (arg == null || arg.IsDone)
            {
                if (arg != null)
                {
                    // The read post runs on Hanger rather than on this scene's own coroutines.
                    Hanger.Instance.StartCoroutine(arg.RequestPostReaded());
                }

                // Drops the pending and loaded resources that PreLoad requested under 70100.
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(70100);
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(70100);
                return;
            }

            switch (arg.MediaType)
            {
                case MasterUtil.StoryMediaType.Story:
                    SetState(State.Jump, "adventure");
                    SetJumpArg(arg.AdventureModel);
                    break;
                case MasterUtil.StoryMediaType.Movie:
                    SetState(State.Jump, "movietheater");
                    SetJumpArg(arg.MovieTheaterArg);
                    break;
                case MasterUtil.StoryMediaType.AR:
                    SetState(State.Jump, "memorialphoto");
                    SetJumpArg(arg.MemorialPhotoArg);
                    break;
            }

            // Set even when the media type matched no case, so the next Branch call takes the
            // finishing path.
            arg.IsDone = true;
        }
    }
}

/*
 * Sets up the partner-selection scene in Start. It loads the user asynchronously. When the user
 * arrives, it builds one member instance per stored member with master data and an album content
 * count (0 when absent), and puts them into an OshimenEditingStatus with a changing service.
 * Presenters bind that status to the partner display and the member selector, and the background
 * image follows the user's background id. The back button is wired independently of the user load.
 * All subscriptions and presenters are tied to this component's lifetime.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    ///     推し選択シーンの実装クラス。
    /// </summary>
    public class OshiselectScene : MonoBehaviour
    {
        /// <summary>
        ///     推しメンの情報が表示されるオブジェクト。
        /// </summary>
        [SerializeField] private OshimenDisplay oshimenDisplay;

        /// <summary>
        ///     背景画像。
        /// </summary>
        [SerializeField] private BackgroundImage backgroundImage;

        /// <summary>
        ///     メンバーセレクタ。
        /// </summary>
        [SerializeField] private MemberSelectPane memberSelector;

        /// <summary>
        ///     推し変更確認ダイアログのプレハブ。
        /// </summary>
        [SerializeField] private GameObject confirmationDialogPrefab;

        /// <summary>
        ///     推し変更完了ダイアログのプレハブ。
        /// </summary>
        [SerializeField] private GameObject completionDialogPrefab;

        /// <summary>
        ///     戻るボタン。
        /// </summary>
        [SerializeField] private GeneralButton buttonToBack;

        /// <summary>
        ///     シーン遷移を担当するクラス
        /// </summary>
        [SerializeField]
        private SceneTransition sceneTransition;

        private void Start()
        {
            // The repository and this subscription are disposed with the component, so a user
            // arriving after destruction is not handled.
            new UserRepository(UserService.StoredData).AddTo(this).GetUserAsync().Subscribe(
                user =>
                {
                    var db = new AlbumDBMember();
                    db.Initialize(true);
                    // Maps each member id to its collected-content count; ToDictionary throws if
                    // the album lists the same member id twice.
                    var numberOfContents = db.GetMemberList().ToDictionary(x => new MemberId(x.masterMemberID),
                        x => x.allCollectNum);

                    var masterMemberRepo = new MasterMemberRepository();
                    // The real service is used only when both dialog prefabs are assigned;
                    // otherwise FakeChangingService never completes, so the confirmed partner
                    // never changes.
                    var editingStatus =
                        new OshimenEditingStatus(user,
                            confirmationDialogPrefab != null && completionDialogPrefab != null
                                ? new ChangingService(confirmationDialogPrefab, completionDialogPrefab)
                                : new FakeChangingService(),
                            new MemberCollection(UserService.StoredData.member.Select(x =>
                            {
                                var memberId = new MemberId(x.member_id);
                                // Members missing from the album data get a content count of 0.
                                return new MemberInstance(user, x, masterMemberRepo.GetById(memberId),
                                    numberOfContents.ContainsKey(memberId) ? numberOfContents[memberId] : 0);
                            }), user));

                    if (oshimenDisplay != null)
                    {
                        // Created after the status, so a partner set in the constructor is shown
                        // at once through the replayed selection.
                        new OshimenDisplayPresenter(oshimenDisplay, editingStatus).AddTo(this);
                    }

                    if (memberSelector != null)
                    {
                        // The prefab and texture loaders are tied to this component, so they are
                        // disposed with the scene.
                        memberSelector.UseMemberThumbnailCreator(
                            new MemberThumbnailCreator(
                                new PrefabLoader().AddTo(this),
                                new MemberThumbnailTextureLoader(
                                    new OrderedTextureLoader(TextureLoader.AsInterface()))
                                    .AddTo(this),
                                new MemberMasterRepository()));

                        // メンバー選択UIを、プレゼンターを通して推し編集の状態と結びつける
                        new MemberSelectorPresenter(memberSelector, editingStatus).AddTo(this);
                    }

                    // 背景画像をセットアップしておく。
                    {
                        var backgroundRepository = new MasterBackgroundRepository();

                        // The default id is skipped, so an unset background neither logs an error
                        // nor changes the image.
                        user.ObserveBackgroundId()
                            .Where(x => x != default(BackgroundId))
                            .Subscribe(x =>
                            {
                                // An unknown id logs an error and leaves the current background in
                                // place.
                                if (!backgroundRepository.Exists(x))
                                {
                                    Debug.LogError("Background `" + x + "` is not found.");
                                    return;
                                }

                                var background = backgroundRepository.GetById(x);
                                if (backgroundImage != null)
                                {
                                    backgroundImage.SetResourceId(background.FullSizeResourceId);
                                }
                            })
                            .AddTo(this);
                    }
                }).AddTo(this);

            // 戻るボタンを押されたときの処理を設定。
            if (buttonToBack != null)
            {
                // A click does nothing when no sceneTransition is assigned.
                buttonToBack.ObserveClicked().Subscribe(_ =>
                {
                    if (sceneTransition != null)
                    {
                        sceneTransition.BackScene();
                    }
                }).AddTo(this);
                BackKeyEvent.AsInterface().RedirectTo(buttonToBack);
            }
        }

        /// <summary>
        /// Used when the dialog prefabs are missing: the returned observable never emits or
        /// completes.
        /// </summary>
        private class FakeChangingService : IChangingService
        {
            public IObservable<Unit> ChangeAsync(IMember member)
            {
                return Observable.Never<Unit>();
            }
        }
    }
}

/*
 * Drives the dear-point ranking screen for one member and season. Setup loads the member icon and
 * season dates and wires the tab, paginator and mode subscriptions, each of which starts a Request
 * coroutine. Request clears the list, waits until MemberService reports completion, then
 * UpdateRanking reads the shared response to fill the list and paginator. The first Own-mode
 * result drives owninfoSubject, which sets the player's point text once and, while a real-reward
 * feature is in session, shows only the player's own entry. Setup must run before StartScene, and
 * every subscription and resource it adds is released when EndScene disposes compositeDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UniRx;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Proto;
using Quanonia;
using Dorvatro;
using Assets.Scripts.Application.Scene;

namespace Assets.Scripts.Application.Menu.DearRanking
{
	public class DearRankingSceneManager : ManagerBase
	{
		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so it is null whenever no ranking screen exists.
		/// </summary>
		private static DearRankingSceneManager instance = null;
		public static DearRankingSceneManager Instance {
			get { return DearRankingSceneManager.instance; }
		}

		[SerializeField]
		private int textureMakerTexNum;

		[SerializeField]
		private RawImage memberImage;

		[SerializeField]
		private Localize memberName;

		[SerializeField]
		private GameObject oshimenIcon;


		[SerializeField]
		private Text openDateText;

		[SerializeField]
		private Text closeDateText;

		[SerializeField]
		private Text dearPointText;

		[SerializeField]
		private UITab tab;

		[SerializeField]
		private ScrollListController scrollListController;

		[SerializeField]
		private UIPaginator paginator;

		[SerializeField]
		private GameObject eventInSession;

		[SerializeField]
		private RankingUserInfo myRankingInfo;

		[SerializeField]
		private UIButton albumButton;

        [SerializeField]
        private GameObject noJoin;

		[SerializeField]
		private UIButton returnButton;


		/// <summary>
		/// Receives the player's own row, or null, each time an Own-mode result arrives; Setup
		/// reacts only to the first one.
		/// </summary>
		private Subject<RankListUser> owninfoSubject = new Subject<RankListUser> ();

		private CompositeDisposable compositeDisposable = new CompositeDisposable ();

		/// <summary>
		/// Setup subscribes with SkipLatestValueOnSubscribe, so this initial Own value does not
		/// issue a request. The first request is issued by the forced notify in StartScene.
		/// </summary>
		private ReactiveProperty<MemberService.RankingMode> modeProperty = new ReactiveProperty<MemberService.RankingMode>(MemberService.RankingMode.Own);

		private bool isInFeatureRealReward;

		private void Awake()
		{
			DearRankingSceneManager.instance = this;

			this.returnButton.OnClickAsObservable ().Subscribe ((_)=>IsDone = true);

			this.albumButton.OnClickAsObservable ().Subscribe ((_) => {
				// IsDone takes whatever SetNextScene returns, so the scene ends only when that
				// call reports success.
				this.IsDone = this.SetNextScene("album");
			});
		}

		private void OnDestroy()
		{
			DearRankingSceneManager.instance = null;
		}

		public void Setup(DearRankingArg arg) {
			BackKeyEvent.AsInterface ().RedirectTo (this.returnButton);
			MenuResourceManager.InitializeThumbnail ();

			var textureMakerController = SingletonBehaviour<MenuResourceManager>.Instance.CreateTextureMakerController ("thumbnailicon", this.textureMakerTexNum);
			textureMakerController.Initialize ();

			var fileName = MasterUtil.GetMeberIconMFileName (arg.memberId);
			var res = new MenuResourceManager.TextureResource () {
				FileName = fileName,
				AssetBundleName = fileName,
			};

			var icon = LoadingIcon.CreateLoadingIcon (this.memberImage.transform, Vector3.zero);

			// D3 pads the id to three digits; member id 7 gives the term
			// "Label_CharacterName_007".
			this.memberName.Term = System.String.Format ("Label_CharacterName_{0:D3}", arg.memberId);
			SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(res).ToObservable().Subscribe (_ => {
				this.memberImage.enabled = true;
				this.memberImage.texture = res.Texture;
				// The oshimen marker is shown only when this member is the user's oshimen_id.
				this.oshimenIcon.SetActive(arg.memberId == UserService.User.oshimen_id);
				GameObject.Destroy(icon);
			}).AddTo( this.compositeDisposable);

			// Both dates are formatted with the localized "LabelDateYMDHM" pattern.
			this.openDateText.text = DateTime.Parse(arg.season.open_date).ToString (LocalizationManager.GetTermTranslation("LabelDateYMDHM"));
			this.closeDateText.text = DateTime.Parse(arg.season.close_date).ToString (LocalizationManager.GetTermTranslation("LabelDateYMDHM"));

			this.isInFeatureRealReward = MasterUtil.IsFeatureRealRewardInSession ();

			this.modeProperty
				.SkipLatestValueOnSubscribe()
				.Subscribe(mode => {
					this.StartCoroutine(this.Request(arg.memberId, arg.season.id, mode, 1) );
				}).AddTo(this.compositeDisposable);

			// ツアー侵攻ならタブ変更無効
			this.tab.OnTabChangedObservable
				.Where(_ => !this.isInFeatureRealReward)
				.Subscribe(i =>{
					// Tab index i becomes the RankingMode whose underlying value is i + 1, so tab
					// 0 maps to value 1. ReactiveProperty notifies only on a changed value, so
					// selecting the current tab again does not issue a new request.
					this.modeProperty.Value = (MemberService.RankingMode)(i + 1);
				}).AddTo(this.compositeDisposable);

			var thumbnails = new List<CardThumbnailBaseController>();
			this.scrollListController.Initialize(null);
			// Each list node gets its own hidden thumbnail sharing the texture maker. The
			// thumbnails are kept in the list so the dispose action below can release them.
			this.scrollListController.GetNodeList<RankingListNode>().ForEach((RankingListNode node) => {
				var thumb = this.CreateThumbnail(textureMakerController);
				node.SetCardThumbnail(thumb);
				thumbnails.Add(thumb);
			});

			this.paginator.OnPaginateAsObservable ().Subscribe (page => {
				// Paging always requests Top mode at the chosen page, whatever mode the tab shows.
				this.StartCoroutine(this.Request(arg.memberId, arg.season.id, MemberService.RankingMode.Top, page));
			}).AddTo (this.compositeDisposable);


			// Placeholder until the first Own-mode response arrives.
			this.dearPointText.text = "-";
			this.owninfoSubject.First ().Subscribe (owninfo => {
				// A null own entry means the player has no ranked score, so the point text shows
				// "0".
				dearPointText.text = owninfo != null ? StringUtil.NumToCommaStr (owninfo.score) : "0";

				if (this.isInFeatureRealReward) {
					if(owninfo != null) {
						this.eventInSession.gameObject.SetActive(true);
						var thumb = this.CreateThumbnail(textureMakerController);
						thumb.SetCardData(owninfo.user.leader);
						this.myRankingInfo.UpdateInfoNoRank (owninfo.score, owninfo.user, thumb.transform);
						// The extra own-entry thumbnail is released along with the rest when the
						// scene ends.
						compositeDisposable.Add(Disposable.Create(() => thumb.Release()));
					} else {
						this.noJoin.SetActive (true);
					}

					// UpdateRanking has just re-enabled the paginator before emitting, so this
					// hides it again for the real-reward view.
					this.paginator.gameObject.SetActive (false);
				}
			});

			// Teardown for everything Setup created: the icon texture, the row thumbnails, the
			// texture maker and the scroll list.
			this.compositeDisposable.Add (Disposable.Create (() => {
				SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(res);
				thumbnails.ForEach(thumb => thumb.Release());
				thumbnails.Clear();
				textureMakerController.Release();
				this.scrollListController.Terminate();
			}));
		}

		private CardThumbnailBaseController CreateThumbnail(TextureMakerController maker) {
			var thumb = CardThumbnailBaseController.Create (CardThumbnailBaseController.ThumbnailType.Character, AsyncLoadingManager.Option.Async);
			thumb.IconType = ThumbnailIconController.ThumbnailType.Other;
			thumb.SetTextureMaker (maker);
			thumb.gameObject.SetActive (false);
			return thumb;
		}

		public override void StartScene(Scene.Base scene) {
			base.StartScene (scene);
			this.modeProperty.SetValueAndForceNotify (MemberService.RankingMode.Own);
		}

		public override IEnumerator EndScene() {
			this.compositeDisposable.Dispose();
			yield return base.EndScene ();
		}
	
	
		private IEnumerator Request(long memberId, long seasonId, MemberService.RankingMode mode, int page) {
			
			// Clearing first prevents the old rows from showing while the new page loads.
			this.scrollListController.RemoveAll ();
			
			var done = false;
			
			MemberService.RequestDearpointRanking (memberId, seasonId, mode, page).ToObservable ().Subscribe (_=>{
				// The emitted value is ignored; the result is read afterwards from MemberService's
				// static response.
				done = true;
			}).AddTo (this);
			
			while (!done) {
				// Polls once per frame until the service call signals completion.
				yield return YieldCache.WaitForEndOfFrame;
			}
			this.UpdateRanking(MemberService.ResponseDearpointRanking.ranking, mode);
		}
	
		private void UpdateRanking(RankingData ranking, MemberService.RankingMode mode) {
			// Resets the "not joined" and paginator state before Own mode may change them again.
			this.noJoin.SetActive (false);
			this.paginator.gameObject.SetActive (true);
			
			paginator.Setup ((int)ranking.page, (int)ranking.limit, (int)ranking.total) ;
			
			if (mode == MemberService.RankingMode.Own) {
				// A row counts as the player's only when both the uid matches and the score is
				// positive; a zero-score row is treated as not joined.
				var index = ranking.list.FindIndex(x => x.user.uid == UserService.User.uid && x.score > 0);
				this.owninfoSubject.OnNext (index != -1 ? ranking.list [index] : null);

				if (this.isInFeatureRealReward) {
					return;
				}
				
				if (index != -1) {
					// ランキング表示領域は4行まで
					var scrollIndex = Mathf.Clamp (index, 0, ranking.list.Count - 4);
					this.scrollListController.UpdateList(ranking.list);
					this.scrollListController.MoveToIndexPosition (scrollIndex, 0, true);

				} else {
					// The player was not found on this page, so the "not joined" notice replaces
					// the list and paginator.
					this.noJoin.SetActive (true);
					this.paginator.gameObject.SetActive (false);
				}
				
			} else {
				this.scrollListController.UpdateList(ranking.list);
			}
		}

    }
}

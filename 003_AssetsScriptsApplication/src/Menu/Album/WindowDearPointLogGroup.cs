/*
 * Shows the dear points a member has received and their ranking history, as a dialog. Initialize
 * fills the header from the album member DB and the member master, starts the icon load, hides
 * every ranking part, and runs RequestRanking on the scene manager. When the history response
 * arrives, RequestRanking reveals the current-term rank, or a hidden placeholder outside that
 * season's display window. It then builds one RankingNode per season and hands them to the scroll
 * list, scrolling to the position stored on the parent controller. ReqEndDialog releases the
 * back-key redirect, the icon, the coroutine, the list and slot 90002 before the base close.
 */
using Quanonia;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Album
{
    public class WindowDearPointLogGroup : DialogBase
    {
        /// <summary>
        /// ウィンドウベース
        /// </summary>
        [SerializeField]
        private GameObject objectBase;

        /// <summary>
        /// 戻るボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonClose;
        /// <summary>
        /// ロード中アイコンオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject objectLoadingImage;
        /// <summary>
        /// ロード中アイコンデータ転送先RAW
        /// </summary>
        [SerializeField]
        private RawImage rawImageLoadingImage;

        /// <summary>
        /// オシメンバッチ
        /// </summary>
        [SerializeField]
        private GameObject objectOshimenBadge;

        /// <summary>
        /// メンバー名表示テキスト
        /// </summary>
        [SerializeField]
        private Text textMemberName;

        /// <summary>
        /// ランキングを見る
        /// </summary>
        [SerializeField]
        private UIButton buttonRanking;

        /// <summary>
        /// 今期の贈った絆ポイント数
        /// </summary>
        [SerializeField]
        private Text textThisTermDearPoint;

        /// <summary>
        /// 今期のランキング順位オブジェクトベース
        /// </summary>
        [SerializeField]
        private GameObject objectThisTermScore;
        /// <summary>
        /// 今期のランキング順位
        /// </summary>
        [SerializeField]
        private Text textThisTermScore;

        /// <summary>
        /// ランキング情報を見るボタンオブジェクトベース
        /// </summary>
        [SerializeField]
        private GameObject objectButtonRankingInfo;

        /// <summary>
        /// 贈った絆ポイント合計
        /// </summary>
        [SerializeField]
        private Text textTotalDearPoint;

        /// <summary>
        /// ログベースオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject objectLogBase;
        /// <summary>
        /// スクロールビューコントローラー
        /// </summary>
        [SerializeField]
        private ScrollListController controllerRankingList;

        /// <summary>
        /// ロード中アイコン
        /// </summary>
        private SimpleLoadingImage loadingImage = new SimpleLoadingImage();

        /// <summary>
        /// 今期のランキングを表示するかどうか
        /// </summary>
        private bool isDispThisTermRankingScore;
        /// <summary>
        /// ランキングリスト情報
        /// </summary>
        private List<RankingNode> rankingList = new List<RankingNode>();

        /// <summary>
        /// 対象メンバーの主キー
        /// </summary>
        private long masterMemberID = 0L;

        /// <summary>
        /// ランキング情報を取得するコルーチン
        /// </summary>
        private Coroutine requestRanking = null;

        /// <summary>
        /// 端末のBackKeyEventのキャンセル登録
        /// </summary>
        private IDisposable deviceReturnbutton;

        /// <summary>
        /// 親コントローラー
        /// </summary>
        private MemberStoryController parentController = null;

        /// <summary>
        /// The parent controller is kept because three places use its
        /// RestoreDearPointRankingListPosition: the ranking button and ReqEndDialog write it, and
        /// RequestRanking reads it.
        /// </summary>
        public void Initialize(MemberStoryController _parentController, long _masterMemberID, UnityAction actionGotoRanking = null, UnityAction actionClose = null)
        {
            this.parentController = _parentController;

            this.masterMemberID = _masterMemberID;

            this.Initialize();

            this.objectBase.SetActive(true);

            // The album DB entry supplies the oshimen flag and the point totals, and the member
            // master supplies the name parts.
            AlbumDBMember.MemberListData memberData = AlbumSceneManager.Instance.DBMember.GetMemberData(this.masterMemberID);
            Quanonia.Member masterMemberData = MasterUtil.GetMemberMaster(this.masterMemberID);

            this.objectOshimenBadge.SetActive(memberData.isOshimen);
            this.textMemberName.text = ParameterTextUtil.MemberFullName(masterMemberData.lastname, masterMemberData.firstname);
            // 今期は贈ったアイドルポイント
            this.textThisTermDearPoint.text = ParameterTextUtil.DearpointThisTerm(memberData.dearpointThisTerm);
            // 贈ったアイドルポイント合計
            this.textTotalDearPoint.text = ParameterTextUtil.Dearpoint(memberData.dearpointTotal);

            string iconFileName = MasterUtil.GetMeberIconMFileName(this.masterMemberID);
            // Slot 90002 is the same slot that ReqEndDialog clears, so the icon's request and its
            // loaded data are released when the dialog closes.
            this.loadingImage.SetUp(90002, iconFileName, iconFileName, this.objectLoadingImage, this.rawImageLoadingImage, Vector3.zero, null);

            // Every part that depends on the ranking stays hidden until RequestRanking has a
            // response. While the flag is false, the ranking button also does nothing.
            this.isDispThisTermRankingScore = false;
            this.objectThisTermScore.SetActive(false);
            this.objectLogBase.SetActive(false);
            this.objectButtonRankingInfo.SetActive(false);

            if (actionGotoRanking != null)
            {
                this.buttonRanking.onClick.AddListener(() => {
                    // Clicks are ignored until a response shows that the current season is inside
                    // its display window.
                    if (this.isDispThisTermRankingScore)
                    {
                        // The scroll position is stored before the callback runs, so
                        // actionGotoRanking can read it. ReqEndDialog then resets it to
                        // Vector2.zero.
                        this.parentController.RestoreDearPointRankingListPosition = this.controllerRankingList.GetContentPosition();
                        actionGotoRanking();
                        this.ReqEndDialog();
                    }
                });
            }

            if (actionClose != null)
            {
                // The caller's close action is added before ReqEndDialog, so it runs before the
                // teardown. The back-key redirect below clicks this same button.
                this.buttonClose.onClick.AddListener(actionClose);
            }
            this.buttonClose.onClick.AddListener(this.ReqEndDialog);

            // 端末の戻るボタンを登録
            this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonClose);

            //ランキングリストを取得
            this.requestRanking = AlbumSceneManager.Instance.StartCoroutine(this.RequestRanking());
        }

        /// <summary>
        /// Every close path ends here: the close button, the device back key, the ranking button,
        /// and each node's actionDialogClose.
        /// </summary>
        public override void ReqEndDialog()
        {
            if (this.deviceReturnbutton != null)
            {
                this.deviceReturnbutton.Dispose();
                this.deviceReturnbutton = null;
            }

            // This clears any stored scroll position, including one the ranking button has just
            // saved. A later RequestRanking therefore moves to Vector2.zero.
            this.parentController.RestoreDearPointRankingListPosition = Vector2.zero;

            // ロード中アイコンを消す
            this.loadingImage.Destroy();

            // Only a coroutine that is still running is stopped, so it cannot fill the list after
            // Terminate. A completed run has already set the field back to null.
            if (this.requestRanking != null)
            {
                AlbumSceneManager.Instance.StopCoroutine(this.requestRanking);
            }

            this.controllerRankingList.Terminate();

            // Both the pending request and the loaded data of slot 90002, which SetUp used, are
            // dropped.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(90002);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(90002);

            base.ReqEndDialog();
        }

        /// <summary>
        /// ランキングリストを取得しセット
        /// </summary>
        private IEnumerator RequestRanking()
        {
            // Waits for the service request, then reads the result from the service's response
            // property.
            yield return MemberService.RequestDearpointRankingHistory(this.masterMemberID);

            DearpointRankingHistoryList rankingList = MemberService.ResponseDearpointRankingHistoryList;
            // With no response, the ranking parts stay hidden and the ranking button stays inert.
            if (rankingList == null)
            {
                yield break;
            }

            // The first entry is taken as the current term. Whether its rank is shown depends on
            // whether now falls within its season's display window.
            Quanonia.Season currentSeason = MasterUtil.GetSeason(rankingList.list[0].season_id);
            this.isDispThisTermRankingScore = AppTimeUtil.IsInDateRange(AppTimeUtil.Now, currentSeason.start_display, currentSeason.end_display);

            // The text already in the label is the format template. For example, rank 5 inside the
            // window fills the placeholder with "5"; outside it, the HiddenSecret text goes in.
            this.textThisTermScore.text = string.Format(this.textThisTermScore.text, this.isDispThisTermRankingScore ? rankingList.list[0].rank.ToString() : ParameterTextUtil.HiddenSecret());
            this.objectThisTermScore.SetActive(true);
            this.objectButtonRankingInfo.SetActive(true);
            this.objectLogBase.SetActive(true);

            int dataIndex = 0;
            // One node is made per history entry, in response order, and only index 0 is flagged
            // isThisTerm.
            foreach (DearpointRankingHistory node in rankingList.list)
            {
                Quanonia.Season season = MasterUtil.GetSeason(node.season_id);

                RankingNode newData = new RankingNode();
                newData.masterMemberID = this.masterMemberID;
                newData.masterSeasonID = node.season_id;
                newData.dearpoint = node.score;
                newData.rank = node.rank;
                newData.isThisTerm = dataIndex == 0;
                // Each season's own display window decides separately whether its rank is shown.
                newData.isDispRank = AppTimeUtil.IsInDateRange(AppTimeUtil.Now, season.start_display, season.end_display);
                // Lets a list item close this dialog through the same teardown as the close
                // button.
                newData.actionDialogClose = () => { this.ReqEndDialog(); };
                this.rankingList.Add(newData);
                dataIndex++;
            }

            // The list is initialised, filled, and then moved to the stored position. That
            // position is Vector2.zero unless the parent holds a value set elsewhere.
            this.controllerRankingList.Initialize(null);
            this.controllerRankingList.UpdateList(this.rankingList);
            this.controllerRankingList.MoveToTargetPosition(parentController.RestoreDearPointRankingListPosition, 0f);

            // Marks the run as finished so that ReqEndDialog does not try to stop it.
            this.requestRanking = null;
        }

        /// <summary>
        /// Per-season row data that UpdateList passes to the scroll list.
        /// </summary>
        public class RankingNode
        {
            public long masterMemberID = 0L;
            public long masterSeasonID = 0L;
            public long dearpoint = 0L;
            public long rank = 0L;
            public bool isThisTerm = false;
            public bool isDispRank = false;
            public System.Action actionDialogClose = null;
        }
    }
}

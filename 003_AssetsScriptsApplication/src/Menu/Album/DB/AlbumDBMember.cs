/*
 * Builds and holds the album data for every member by combining master data from MasterUtil with
 * the player's stored records from UserService. Initialize runs MakeData, which adds one
 * MemberListData per master member to memberList. Each entry carries its member stories, its cards
 * with their story, photo and voice entries, and the collected and total counts. Topic data is
 * then built from that list unless noAlbumScene is set. The nested classes are containers, and
 * MemberCardData counts its own opened and total card stories. Later code reads the lists through
 * the getters, and UpdatePlayed changes a member story's new badge in place.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Album.DB
{
    /// <summary>
    /// アルバムDB：メンバーのデータ
    /// </summary>
    public class AlbumDBMember
    {
        /// <summary>
        /// メンバーリストデータ
        /// </summary>
        public class MemberListData
        {
            /// <summary>メンバーID</summary>
            public long masterMemberID;

            /// <summary>メンバー推しメンフラグ</summary>
            public bool isOshimen;

            /// <summary>今期の恋愛Pt</summary>
            public long dearpointThisTerm;

            /// <summary>累計の恋愛Pt</summary>
            public long dearpointTotal;

            /// <summary>メンバーストーリー取得数</summary>
            public long storyCollectNum;

            /// <summary>メンバーストーリー総数</summary>
            public long storyTotalNum;

            /// <summary>メンバームービー取得数</summary>
            public long movieCollectNum;

            /// <summary>メンバームービー総数</summary>
            public long movieTotalNum;

            /// <summary>写真取得数</summary>
            public long photoCollectNum;

            /// <summary>写真総数</summary>
            public long photoTotalNum;

            /// <summary>ボイス取得数</summary>
            public long voiceCollectNum;

            /// <summary>ボイス総数</summary>
            public long voiceTotalNum;

            /// <summary>トータルの取得数</summary>
            public long allCollectNum;

            /// <summary>未読メンバーストーリー数</summary>
            public long unreadMemberStoryNum;

            /// <summary>未読メンバーストーリーありバッジの表示フラグ</summary>
            public bool isNewBadge;

            /// <summary>メンバーストーリーリスト</summary>
            public List<MemberStoryData> memberStoryList = new List<MemberStoryData>();

            /// <summary>メンバーカードリスト</summary>
            public List<MemberCardData> memberCardList = new List<MemberCardData>();
        }

        /// <summary>
        /// メンバーストーリーのデータ
        /// </summary>
        public class MemberStoryData
        {
            /// <summary>メンバーID</summary>
            public long masterMemberID;

            /// <summary>ストーリーID</summary>
            public long masterStoryID;

            /// <summary>開放恋愛Pt</summary>
            public long needDearpoint;

            /// <summary>メディアタイプ</summary>
            public MasterUtil.StoryMediaType mediaType;

            /// <summary>閲覧制限フラグ</summary>
            public bool isLock;

            /// <summary>未読バッジフラグ</summary>
            public bool isNewBadge;
        }

        /// <summary>
        /// メンバーに紐づくカードのデータ
        /// </summary>
        public class MemberCardData
        {
            /// <summary>カードID</summary>
            public long masterCardID;

            /// <summary>取得済みフラグ</summary>
            public bool isGet;

            /// <summary>カードストーリーリスト</summary>
            public List<MemberCardStoryData> cardStoryList = new List<MemberCardStoryData>();

            /// <summary>カード写真リスト</summary>
            public List<MemberCardPhotoData> cardPhotoList = new List<MemberCardPhotoData>();

            /// <summary>カードインタールードボイスリスト</summary>
            public List<MemberCardVoiceData> cardVoiceList = new List<MemberCardVoiceData>();

            /// <summary>
            /// カードストーリーの解放数を返す
            /// </summary>
            /// <returns></returns>
            public int GetOpenCardStoryNum()
            {
                // Counts read card stories: a Normal node contributes its story[0], and an
                // Awakening node contributes both story[0] and story[1]. Branch nodes, whose slots
                // stay null, are never dereferenced. For example, the nodes Normal(open), Branch,
                // Awakening(open, locked) give 2.
                int ret = 0;
                foreach (MemberCardStoryData d in cardStoryList)
                {
                    // 通常カードストーリー
                    if (d.nodeType == CardStoryListNodeController.NodeType.Normal)
                    {
                        if (!d.story[0].isStoryLock)
                        {
                            ret++;
                        }
                    }
                    // 覚醒カードストーリー
                    if (d.nodeType == CardStoryListNodeController.NodeType.Awakening)
                    {
                        if (!d.story[0].isStoryLock)
                        {
                            ret++;
                        }
                        if (!d.story[1].isStoryLock)
                        {
                            ret++;
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// カードストーリーの最大値を返す
            /// </summary>
            /// <returns></returns>
            public int GetMaxCardStoryNum()
            {
                // Counts the story slots a card offers regardless of lock state: 1 per Normal
                // node, 2 per Awakening node and 0 per Branch node. For the nodes Normal, Branch,
                // Awakening the result is 3.
                int ret = 0;
                foreach (MemberCardStoryData d in cardStoryList)
                {
                    // 通常カードストーリー
                    if (d.nodeType == CardStoryListNodeController.NodeType.Normal)
                    {
                        ret++;
                    }
                    // 覚醒カードストーリー
                    if (d.nodeType == CardStoryListNodeController.NodeType.Awakening)
                    {
                        ret += 2;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Holds one story slot of a card node. When MakeCardStoryStoryData builds it, isStoryLock
        /// stays true until the player's stored stories show this ID as Readed, and isStoryNew is
        /// set to false.
        /// </summary>
        public class MemberCardStoryOne
        {
            /// <summary>ストーリーID</summary>
            public long masterStoryID;

            /// <summary>閲覧制限フラグ</summary>
            public bool isStoryLock;

            /// <summary>未読バッジフラグ</summary>
            public bool isStoryNew;

            /// <summary>メディアタイプ</summary>
            public MasterUtil.StoryMediaType mediaType;
        }

        /// <summary>
        /// カードストーリーのデータ
        /// </summary>
        public class MemberCardStoryData
        {
            /// <summary>ノードタイプ ※【重要】 「覚醒カード」のノードは、normal,awaknening のいずれか一つで [story]の中身は「0～1」2項目有効になる</summary>
            public CardStoryListNodeController.NodeType nodeType;

            /// <summary>カードストーリー</summary>
            public MemberCardStoryOne[] story = new MemberCardStoryOne[2];
        }

        /// <summary>
        /// カード写真データ
        /// </summary>
        public class MemberCardPhotoData
        {
            /// <summary>カードのリソースインデックス</summary>
            public CardResourceIndex cardResourceIndex;

            /// <summary>開放フラグ</summary>
            public bool isOpen;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="_resourceIndex"></param>
            /// <param name="_isOpen"></param>
            public MemberCardPhotoData(CardResourceIndex _resourceIndex, bool _isOpen)
            {
                cardResourceIndex = _resourceIndex;
                isOpen = _isOpen;
            }
        }

        /// <summary>
        /// カードインタールードボイスのデータ
        /// </summary>
        public class MemberCardVoiceData
        {
            /// <summary>カードインタールードボイスのフラグ</summary>
            public CardInterludeVoiceFlag type;

            /// <summary>開放フラグ</summary>
            public bool isOpen;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="_type"></param>
            /// <param name="_isOpen"></param>
            public MemberCardVoiceData(CardInterludeVoiceFlag _type, bool _isOpen)
            {
                type = _type;
                isOpen = _isOpen;
            }
        }

        /// <summary>
        /// 話題シーンのデータ
        /// </summary>
        public class TopicData
        {
            /// <summary>ストーリーID</summary>
            public long masterStoryID;
        }

        /// <summary>メンバーリスト</summary>
        private List<MemberListData> memberList = new List<MemberListData>();

        /// <summary>話題シーンリスト</summary>
        private List<TopicData> topicList = new List<TopicData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlbumDBMember()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AlbumDBMember()
        {
            // Runs when the garbage collector finalizes this object. It nulls both story slots of
            // every card node, empties each nested list and then empties memberList itself;
            // topicList is left as it is.
            foreach (MemberListData m in memberList)
            {
                m.memberStoryList.Clear();

                foreach (MemberCardData c in m.memberCardList)
                {
                    foreach (MemberCardStoryData d in c.cardStoryList)
                    {
                        d.story[0] = null;
                        d.story[1] = null;
                    }
                    c.cardStoryList.Clear();
                    c.cardPhotoList.Clear();
                    c.cardVoiceList.Clear();
                }
                m.memberCardList.Clear();
            }
            memberList.Clear();
        }

        /// <summary>
        /// メンバーリストのデータを作成する
        /// </summary>
        public void Initialize(bool noAlbumScene = false)
        {
            // MakeData appends to memberList without clearing it, so each call adds another full
            // set of members. MakeTopicData reads memberList, so it has to run after MakeData.
            // When noAlbumScene is set, topicList is not built.
            this.MakeData(noAlbumScene);
            if (!noAlbumScene)
            {
                this.MakeTopicData();
            }
        }
        /// <summary>
        /// メンバー情報を返す
        /// </summary>
        /// <returns></returns>
        public List<MemberListData> GetMemberList()
        {
            // Returns the stored list object itself, so any change the caller makes to it also
            // changes the data held here.
            return memberList;
        }

        /// <summary>
        /// 話題シーンのデータを返す
        /// </summary>
        /// <returns></returns>
        public List<TopicData> GetTopicData()
        {
            return topicList;
        }

        /// <summary>
        /// メンバー情報を返す
        /// </summary>
        /// <param name="masterMemberID"></param>
        /// <returns></returns>
        public MemberListData GetMemberData(long masterMemberID)
        {
            // Searches memberList in order and returns the first member with this ID, or null when
            // none matches.
            return memberList.FirstOrDefault(d => d.masterMemberID == masterMemberID);
        }

        /// <summary>
        /// カードのデータを返す
        /// </summary>
        /// <param name="masterMemeberID"></param>
        /// <param name="masterCardID"></param>
        /// <returns></returns>
        public MemberCardData GetMemeberCardData(long masterMemeberID, long masterCardID)
        {
            MemberListData member = this.GetMemberData(masterMemeberID);
            // Returns null when the member has no card with this ID. Cards dropped in MakeData
            // before their open date are not in the list.
            return member.memberCardList.FirstOrDefault(d => d.masterCardID == masterCardID);
        }

        /// <summary>
        /// メンバーごとのアルバムデータを作る
        /// </summary>
        private void MakeData(bool noAlbumScene = false)
        {
            // Every user-side value is read from UserService.StoredData, so the result reflects
            // the stored data at the moment this runs.
            List<Quanonia.Member> masterMemberList = MasterUtil.GetMemberListMaster();
            List<Dorvatro.Story> storyList = UserService.StoredData.story;

            // メンバーリスト
            foreach (Quanonia.Member masterMember in masterMemberList)
            {
                // This member's dearpoint becomes dearpointTotal, and that value alone decides
                // which member stories are locked further down.
                Dorvatro.Member userMember = UserService.GetMember(masterMember.id);
                // The local named memberList is a single member's entry and hides the field of the
                // same name; only the last line of the loop adds it to this.memberList.
                MemberListData memberList = new MemberListData();
                //メンバー情報
                memberList.masterMemberID = masterMember.id;
                
                // メンバー推しメンフラグ
                memberList.isOshimen = (UserService.StoredData.user.oshimen_id == memberList.masterMemberID);

                //恋愛Ptの合計値・今期の恋愛Pt
                memberList.dearpointTotal = userMember.dearpoint;

                // 今期情報があるかどうかわからないので、あるかどうかチェックする
                Pmisc.MemberDearpoint userDearpointInfo = UserService.StoredData.member_dearpoint.Find(d => d.member_id == masterMember.id);
                // A member with no record in member_dearpoint keeps dearpointThisTerm at its
                // default of 0.
                if (userDearpointInfo != null)
                {
                    memberList.dearpointThisTerm = userDearpointInfo.dearpoint;
                }

                // ストーリー取得数
                memberList.storyCollectNum = 0L;
                // ストーリー総数
                memberList.storyTotalNum = 0L;

                // ムービー取得数
                memberList.movieCollectNum = 0L;
                // ムービー総数
                memberList.movieTotalNum = 0L;

                // 写真取得数
                memberList.photoCollectNum = 0L;
                // 写真総数
                memberList.photoTotalNum = 0L;

                // ボイス取得数
                memberList.voiceCollectNum = 0L;
                // ボイス総数
                memberList.voiceTotalNum = 0L;


                // ストーリー取得数【全体合計】
                memberList.allCollectNum = 0L;

                // 未読バッジのON/OFF
                memberList.isNewBadge = false;

                // メンバーストーリーを作る
                List<Quanonia.Story> memberStoryList = MasterUtil.GetStoryList(MasterUtil.StoryType.Member, memberList.masterMemberID);
                // Only stories that pass AlbumUtil.IsPublishStory are kept.
                // IsOpenAllMemberStoryWrap returns false, so the continue below is taken for every
                // unpublished story.
                foreach (Quanonia.Story data in memberStoryList)
                {
                    if (!AlbumUtil.IsPublishStory(data))
                    {
                        // 公開時間外のものはとばす
                        if (!IsOpenAllMemberStoryWrap())
                        {
                            continue;
                        }
                    }
                    MemberStoryData memberStory = new MemberStoryData();

                    memberStory.masterMemberID = memberList.masterMemberID;
                    memberStory.masterStoryID = data.id;
                    memberStory.needDearpoint = data.dear_point;
                    // media_type is cast through int into StoryMediaType. Values other than Story
                    // and Movie are still stored but later count toward neither the story nor the
                    // movie totals.
                    memberStory.mediaType = (MasterUtil.StoryMediaType)(int)data.media_type;

                    // ロック状態の取得　最後にする

                    memberStory.isLock = (memberList.dearpointTotal < memberStory.needDearpoint);

                    // ロックされていないかつ、再生済みではないストーリーは、新着扱い
                    if (!memberStory.isLock)
                    {
                        // Locking depends only on the accumulated dearpoint: with dearpointTotal
                        // 800, a story needing 1000 is locked and one needing 800 is open. A
                        // locked story keeps isNewBadge false. An open story is new only when the
                        // player has a stored record for it whose status is not Readed, so an open
                        // story with no record shows no badge.
                        Dorvatro.Story userStoryData = storyList.Find(d => d.story_id == memberStory.masterStoryID);
                        memberStory.isNewBadge = (userStoryData != null) && (userStoryData.status != (long)MasterUtil.UserStoryStatus.Readed);
                    }

                    memberList.memberStoryList.Add(memberStory);
                }

                // メンバーカードを作る
                List<Quanonia.Card> cardList = MasterUtil.GetCardListFromMemberID(memberList.masterMemberID);

                foreach (Quanonia.Card masterCard in cardList)
                {
                    // A card is kept only when AppTimeUtil.IsSameAfter(Now, open_date) holds;
                    // otherwise it is dropped, because IsOpenAllCardWrap returns false.
                    if (!AppTimeUtil.IsSameAfter(AppTimeUtil.Now, masterCard.open_date))
                    {
                        // リリース日時前のカードはとばす
                        if (!IsOpenAllCardWrap())
                        {
                            continue;
                        }
                    }
                    // 取得していないか調べる
                    Dorvatro.Book userBook = UserService.GetBook(masterCard.id);
                    
                    MemberCardData memberCard = new MemberCardData();
                    memberCard.masterCardID = masterCard.id;

                    // DBにデータはあるが、未取得状態の場合がある
                    if (userBook == null)
                    {
                        // Without a book record the card is not owned. A new Book holding only
                        // card_id is then used so the story, thumbnail and voice lookups below can
                        // still run; its other fields keep their defaults.
                        memberCard.isGet = false;

                        // ここから、ダミーデータにしてしまう
                        userBook = new Dorvatro.Book();
                        userBook.card_id = masterCard.id;
                    }
                    else
                    {
                        memberCard.isGet = true;
                    }

                    // カードIDから、紐付いているストーリーを調べる
                    List<Quanonia.Story> storyDataList = MasterUtil.GetStoryListFromCardId(userBook.card_id);

                    // Stories with awakening_type 1 or 2 become the main nodes, in the order the
                    // master list gives them. Type 3 stories are kept apart and paired later with
                    // the Awakening nodes, and any other type is dropped.
                    List<Quanonia.Story> storyKirameki = storyDataList.Where(d => (d.awakening_type == 1) || (d.awakening_type == 2)).ToList();
                    List<Quanonia.Story> storyTokimeki = storyDataList.Where(d => (d.awakening_type == 3)).ToList();


                    // prevNodeType starts at 1, so a Branch node is inserted before the first kept
                    // story when its type is not 1, and again at each later change of type. For
                    // types 1, 1, 2, 2 the list becomes Normal, Normal, Branch, Awakening,
                    // Awakening; for types 2, 2 it starts with Branch.
                    long prevNodeType = 1;

                    foreach (Quanonia.Story data in storyKirameki)
                    {
                        if (!AlbumUtil.IsPublishStory(data))
                        {
                            // 公開時間外のものはとばす
                            if (!IsOpenAllCardStoryWrap())
                            {
                                // A skipped unpublished story leaves prevNodeType unchanged, so
                                // the Branch check compares against the last story that was kept.
                                continue;
                            }
                        }

                        MemberCardStoryData cardStory = new MemberCardStoryData();

                        if (prevNodeType != data.awakening_type)
                        {
                            // Branch nodes hold no stories: both slots of their array stay null,
                            // and all counting code checks nodeType before reading a slot.
                            MemberCardStoryData createBranch = new MemberCardStoryData();
                            createBranch.nodeType = CardStoryListNodeController.NodeType.Branch;
                            memberCard.cardStoryList.Add(createBranch);
                        }

                        if (data.awakening_type == 1)
                        {
                            // awakening_type 1 becomes Normal and 2 becomes Awakening; type 3
                            // stories were filtered out of this loop.
                            cardStory.nodeType = CardStoryListNodeController.NodeType.Normal;
                        }
                        else
                        {
                            cardStory.nodeType = CardStoryListNodeController.NodeType.Awakening;
                        }
                        // Only slot 0 is filled here; slot 1 of each Awakening node is filled
                        // after the loop.
                        cardStory.story[0] = this.MakeCardStoryStoryData(userBook, data);
                        memberCard.cardStoryList.Add(cardStory);
                        prevNodeType = data.awakening_type;
                    }

                    // キラメキの直後にトキメキを追加する
                    List<MemberCardStoryData> awakeingStory = memberCard.cardStoryList.Where(d => (d.nodeType == CardStoryListNodeController.NodeType.Awakening)).ToList();
                    // The i-th Awakening node is paired with the i-th type 3 story, both in list
                    // order. With two Awakening nodes and type 3 stories A and B, the first node
                    // gets A and the second gets B. This requires at least as many type 3 stories
                    // as there are Awakening nodes, and the type 3 stories are not checked for
                    // publication.
                    for (int i = 0; i < awakeingStory.Count; i++)
                    {
                        awakeingStory[i].story[1] = this.MakeCardStoryStoryData(userBook, storyTokimeki[i]);
                    }

                    if (!memberCard.isGet)
                    {
                        // An unowned card still counts as obtained once any of its card stories
                        // has been read. For example, a card with no book but one read Normal
                        // story gives GetOpenCardStoryNum 1, so isGet becomes true.
                        memberCard.isGet = (memberCard.GetOpenCardStoryNum() > 0);
                    }

                    CardThumbnailStatus cardThumbnailStatus = MasterUtil.GetCardThumbnailStatus(userBook);

                    // The default illustration is always the first photo entry, and it is open
                    // exactly when the card counts as obtained under the rule above.
                    memberCard.cardPhotoList.Add(new MemberCardPhotoData(CardResourceIndex.Defalut, memberCard.isGet));

                    // The Kirameki and Tokimeki entries exist only when isEnableReleaseAwakeing is
                    // set, and each limit-break entry only when its needed rank is nonzero. Each
                    // entry's open flag comes from the thumbnail status, since IsOpenAllPhotoWrap
                    // returns false.
                    if (cardThumbnailStatus.isEnableReleaseAwakeing)
                    {
                        // ブロンズ覚醒：キラメキイラスト
                        memberCard.cardPhotoList.Add(new MemberCardPhotoData(CardResourceIndex.Kirameki, (cardThumbnailStatus.isReleaseKirameki || IsOpenAllPhotoWrap())));
                        // シルバー覚醒：トキメキイラスト
                        memberCard.cardPhotoList.Add(new MemberCardPhotoData(CardResourceIndex.Tokimeki, (cardThumbnailStatus.isReleaseTokimeki || IsOpenAllPhotoWrap())));
                    }
                    if (cardThumbnailStatus.needLimitBreakRank1 != 0L)
                    {
                        // 1LB 開放イラスト
                        memberCard.cardPhotoList.Add(new MemberCardPhotoData(CardResourceIndex.Thumbnail1, (cardThumbnailStatus.isReleaseThumbnail1 || IsOpenAllPhotoWrap())));
                    }
                    if (cardThumbnailStatus.needLimitBreakRank2 != 0L)
                    {
                        // 2LB 開放イラスト
                        memberCard.cardPhotoList.Add(new MemberCardPhotoData(CardResourceIndex.Thumbnail2, (cardThumbnailStatus.isReleaseThumbnail2 || IsOpenAllPhotoWrap())));
                    }

                    CardVoiceStatus masterVoiceStatus = MasterUtil.GetCardVoiceStatus(userBook);
                    // The skill voice is open exactly when the card counts as obtained, while
                    // Voice01 to Voice05 each follow their own isGetVocie flag. Only voices that
                    // exist for the card get an entry.
                    if (masterVoiceStatus.isExistsSkillVoice)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Skill, (memberCard.isGet || IsOpenAllVoiceWrap())));
                    }
                    if (masterVoiceStatus.isExistsVoice1)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Voice01, (masterVoiceStatus.isGetVocie1 || IsOpenAllVoiceWrap())));
                    }
                    if (masterVoiceStatus.isExistsVoice2)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Voice02, (masterVoiceStatus.isGetVocie2 || IsOpenAllVoiceWrap())));
                    }
                    if (masterVoiceStatus.isExistsVoice3)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Voice03, (masterVoiceStatus.isGetVocie3 || IsOpenAllVoiceWrap())));
                    }
                    if (masterVoiceStatus.isExistsVoice4)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Voice04, (masterVoiceStatus.isGetVocie4 || IsOpenAllVoiceWrap())));
                    }
                    if (masterVoiceStatus.isExistsVoice5)
                    {
                        memberCard.cardVoiceList.Add(new MemberCardVoiceData(CardInterludeVoiceFlag.Voice05, (masterVoiceStatus.isGetVocie5 || IsOpenAllVoiceWrap())));
                    }

                    memberList.memberCardList.Add(memberCard);
                }

                // コレクト数更新
                foreach (MemberStoryData d in memberList.memberStoryList)
                {
                    // Member stories add to the collected count only when unlocked, but always add
                    // to the total. For example, three Story entries with one locked give
                    // storyCollectNum 2 and storyTotalNum 3.
                    if (!d.isLock)
                    {
                        if (d.mediaType == MasterUtil.StoryMediaType.Story)
                        {
                            memberList.storyCollectNum++;
                        }
                        else if (d.mediaType == MasterUtil.StoryMediaType.Movie)
                        {
                            memberList.movieCollectNum++;
                        }
                    }

                    if (d.mediaType == MasterUtil.StoryMediaType.Story)
                    {
                        memberList.storyTotalNum++;
                    }
                    else if (d.mediaType == MasterUtil.StoryMediaType.Movie)
                    {
                        memberList.movieTotalNum++;
                    }
                }

                foreach (MemberCardData d in memberList.memberCardList)
                {
                    foreach (MemberCardStoryData cst1 in d.cardStoryList)
                    {
                        // 通常カードストーリー
                        if (cst1.nodeType == CardStoryListNodeController.NodeType.Normal || cst1.nodeType == CardStoryListNodeController.NodeType.Awakening)
                        {
                            // Slot 0 is counted for both Normal and Awakening nodes, and slot 1
                            // only for Awakening nodes below, matching GetMaxCardStoryNum. Branch
                            // nodes fail both checks, so their null slots are never read.
                            if (cst1.story[0].isStoryLock == false)
                            {
                                if (cst1.story[0].mediaType == MasterUtil.StoryMediaType.Story)
                                {
                                    memberList.storyCollectNum++;
                                }
                                else if (cst1.story[0].mediaType == MasterUtil.StoryMediaType.Movie)
                                {
                                    memberList.movieCollectNum++;
                                }
                            }
                            if (cst1.story[0].mediaType == MasterUtil.StoryMediaType.Story)
                            {
                                memberList.storyTotalNum++;
                            }
                            else if (cst1.story[0].mediaType == MasterUtil.StoryMediaType.Movie)
                            {
                                memberList.movieTotalNum++;
                            }
                        }

                        // 覚醒カードストーリー
                        if (cst1.nodeType == CardStoryListNodeController.NodeType.Awakening)
                        {
                            if (cst1.story[1].isStoryLock == false)
                            {
                                if (cst1.story[1].mediaType == MasterUtil.StoryMediaType.Story)
                                {
                                    memberList.storyCollectNum++;
                                }
                                else if (cst1.story[1].mediaType == MasterUtil.StoryMediaType.Movie)
                                {
                                    memberList.movieCollectNum++;
                                }
                            }
                            if (cst1.story[1].mediaType == MasterUtil.StoryMediaType.Story)
                            {
                                memberList.storyTotalNum++;
                            }
                            else if (cst1.story[1].mediaType == MasterUtil.StoryMediaType.Movie)
                            {
                                memberList.movieTotalNum++;
                            }
                        }
                    }

                    foreach (MemberCardPhotoData d1 in d.cardPhotoList)
                    {
                        if (d1.isOpen)
                        {
                            memberList.photoCollectNum++;
                        }
                    }
                    // Every photo entry counts toward the total, open or not. A card with default,
                    // Kirameki and Tokimeki entries, of which only the default is open, adds 1
                    // collected and 3 total.
                    memberList.photoTotalNum += d.cardPhotoList.Count;

                    foreach (MemberCardVoiceData d1 in d.cardVoiceList)
                    {
                        if (d1.isOpen)
                        {
                            memberList.voiceCollectNum++;
                        }
                    }
                    // Voices follow the same rule: open entries add to voiceCollectNum, and all
                    // entries add to voiceTotalNum.
                    memberList.voiceTotalNum += d.cardVoiceList.Count;
                }

                // アルバム全体の取得数
                memberList.allCollectNum += memberList.storyCollectNum;
                // allCollectNum sums only the four collected counts; for 4 stories, 1 movie, 3
                // photos and 2 voices it is 10. No matching overall total is kept.
                memberList.allCollectNum += memberList.movieCollectNum;
                memberList.allCollectNum += memberList.photoCollectNum;
                memberList.allCollectNum += memberList.voiceCollectNum;

                // メンバーストーリーの未読数を取得
                memberList.unreadMemberStoryNum = memberList.memberStoryList.Sum(d => (d.isNewBadge ? 1 : 0));

                // unreadMemberStoryNum, set above, counts member stories whose isNewBadge is true
                // and excludes card stories. UpdatePlayed later changes badges without updating
                // this count.
                this.memberList.Add(memberList);
            }
        }
        
        /// <summary>
        /// Builds one card story slot. The slot is unlocked only when the player's stored stories
        /// include this story ID with status Readed, so a story that has a record but is unread
        /// stays locked.
        /// </summary>
        private MemberCardStoryOne MakeCardStoryStoryData(Dorvatro.Book book, Quanonia.Story story)
        {
            List<Dorvatro.Story> storyList = UserService.StoredData.story;

            MemberCardStoryOne memberCardStoryOne = new MemberCardStoryOne();
            memberCardStoryOne.masterStoryID = story.id;
            memberCardStoryOne.isStoryLock = (storyList.Find(d => (d.status == (long)MasterUtil.UserStoryStatus.Readed) && (d.story_id == story.id)) == null);
            // isStoryNew is set to false for every slot built here, so card stories never carry a
            // new badge.
            memberCardStoryOne.isStoryNew = false;
            memberCardStoryOne.mediaType = (MasterUtil.StoryMediaType)(int)story.media_type;
            return memberCardStoryOne;
        }

        private bool IsOpenCardStory(Dorvatro.Book book, Quanonia.Story story)
        {
            if (story.awakening_type == 1L)
            {
                return (book.level >= story.card_lv);
            }

            if (story.awakening_type == 2L ||
                story.awakening_type == 3L)
            {
                if (book.limitbreak_rank != 0L)
                {
                    return (book.limitbreak_rank >= story.limitbreak_rank);
                }
            }

            return false;
        }

        /// <summary>
        /// 話題シーンのデータを作る
        /// </summary>
        public void MakeTopicData()
        {
            // Topics are ordered with the oshimen's stories first, then every other member in
            // memberList order; if oshimen_id matches no member, that first call adds nothing.
            // Results are appended to topicList, which is not cleared here.
            long oshi_member_id = UserService.StoredData.user.oshimen_id;
            this.topicList.AddRange(this.MakeTopicDataEachMember(oshi_member_id));
            foreach (MemberListData m in this.memberList)
            {
                if (m.isOshimen == false)
                {
                    this.topicList.AddRange(this.MakeTopicDataEachMember(m.masterMemberID));
                }
            }
        }

        /// <summary>
        /// 話題シーンのデータを作る
        /// </summary>
        public List<TopicData> MakeTopicDataEachMember(long masterMemberID)
        {
            // The local topicList hides the field. The result is a new list, and it is empty when
            // the member ID is unknown.
            List<TopicData> topicList = new List<TopicData>();

            // メンバー
            MemberListData member = this.memberList.FirstOrDefault(d => d.masterMemberID == masterMemberID);
            if (member != null)
            {
                // メンバーストーリー
                foreach (MemberStoryData d in member.memberStoryList)
                {
                    // isLock is checked as well because UpdatePlayed can set isNewBadge to true on
                    // any story, including a locked one; only open, unplayed stories become
                    // topics.
                    if (!d.isLock && d.isNewBadge)
                    {
                        TopicData data = new TopicData();
                        data.masterStoryID = d.masterStoryID;
                        topicList.Add(data);
                    }
                }
            }

            return topicList;
        }

        /// <summary>
        /// 再生済みのアップデート
        /// </summary>
        /// <param name="isPlayed"></param>
        /// <param name="masterMemberID"></param>
        /// <param name="masterMemberStoryID"></param>
        public void UpdatePlayed(bool isPlayed, long masterMemberID, long masterMemberStoryID)
        {
            MemberListData member = this.memberList.FirstOrDefault(d => d.masterMemberID == masterMemberID);
            if (member != null)
            {
                MemberStoryData story = member.memberStoryList.FirstOrDefault(d => d.masterStoryID == masterMemberStoryID);
                if (story != null)
                {
                    // A played story loses its badge, and an unplayed one gets it back. Unknown
                    // member or story IDs change nothing, and unreadMemberStoryNum and topicList
                    // are not recomputed.
                    story.isNewBadge = !isPlayed;
                }
            }
        }

        /// <summary>
        /// メンバーストーリーが見放題か
        /// </summary>
        /// <returns></returns>
        private bool IsOpenAllMemberStoryWrap()
        {
            return false;
        }
        /// <summary>
        /// メンバーストーリーをすべてロックするか
        /// </summary>
        /// <returns></returns>
        private bool IsLockAllMemberStoryWrap()
        {
            return false;
        }
        /// <summary>
        /// カードストーリーが見放題か
        /// </summary>
        /// <returns></returns>
        private bool IsOpenAllCardStoryWrap()
        {
            return false;
        }
        /// <summary>
        /// カードストーリーをすべてロックする
        /// </summary>
        /// <returns></returns>
        private bool IsLockAllCardStoryWrap()
        {
            return false;
        }
        /// <summary>
        /// カードの期間制限が見放題か
        /// </summary>
        /// <returns></returns>
        private bool IsOpenAllCardWrap()
        {
            return false;
        }
        /// <summary>
        /// カード写真が見放題か
        /// </summary>
        /// <returns></returns>
        private bool IsOpenAllPhotoWrap()
        {
            return false;
        }
        /// <summary>
        /// カードボイスが見放題か
        /// </summary>
        /// <returns></returns>
        private bool IsOpenAllVoiceWrap()
        {
            return false;
        }

    }
}

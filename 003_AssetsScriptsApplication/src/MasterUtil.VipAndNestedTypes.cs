using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// マスタデータ処理用のinterfaceのクラス
	/// (参照：<see cref="MasterUtil" />)
	/// </summary>
	public partial class MasterUtil
	{
		/// <summary>
		/// VIPアイテムマスタの上昇系であるかの判定
		/// </summary>
		/// <param name="vip">VIP</param>
		/// <returns>上昇系であるかのフラグ</returns>
		public static bool IsVipTypeUp(Quanonia.ItemVip vip)
		{
			// The master stores the effect as a raw number, so VipItemType values must match the
			// master's type codes. A code with no enum member falls to default.
			var type = (VipItemType)vip.type;
			switch (type)
			{
				case VipItemType.ApUp:
				case VipItemType.StageClearLeafUp:
				case VipItemType.StageClearCardExpUp:
				case VipItemType.TrainingExpUp:
				case VipItemType.FriendPointUp:
					// Only these five effects count as increases. None and LoginBouns return
					// false.
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// VIPアイテムマスタの下降系であるかの判定
		/// 下降系の効果は無いため常にfalse
		/// </summary>
		/// <param name="vip">VIP</param>
		/// <returns>下降系であるかのフラグ</returns>
		public static bool IsVipTypeDown(Quanonia.ItemVip vip)
		{
			// No VipItemType is treated as a decrease, so every item returns false here.
			return false;
		}

		/// <summary>
		/// VIP効果値の計算
		/// </summary>
		/// <param name="value">サーバデータ値</param>
		/// <returns>表示値</returns>
		public static float VipItemRate(long value)
		{
			// Server values are in hundredths: 150 gives 1.5f, and 5 gives 0.05f.
			return value / 100.0f;
		}

		#region Cacher

		/// <summary>
		/// Built once from the MasterCacher data at construction, so master rows loaded later are
		/// not seen by this instance.
		/// </summary>
		private class MasterPassiveSkillCacher
		{
			private readonly System.Collections.Generic.IDictionary<long, Quanonia.PassiveSkill[]> cacheById;

			/// <summary>
			/// パッシブスキルのキャッシャーを作る
			/// </summary>
			public MasterPassiveSkillCacher()
			{
				// One entry per skill id, with its rows sorted by ascending level, so index 0 is
				// the lowest level.
				cacheById = Assets.Scripts.Application.DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Quanonia.PassiveSkill>()
					.GroupBy(x => x.id, x => x).ToDictionary(x => x.Key, x => x.OrderBy(y => y.level).ToArray());
			}

			/// <summary>
			/// パッシブスキルマスタのid検索
			/// </summary>
			/// <param name="id">パッシブスキルID</param>
			/// <returns>レベル順のパッシブスキル</returns>
			public System.Collections.Generic.IEnumerable<Quanonia.PassiveSkill> GetById(long id)
			{
				// An unknown id yields an empty sequence, never null.
				return cacheById.ContainsKey(id) ? cacheById[id].AsEnumerable() : Enumerable.Empty<Quanonia.PassiveSkill>();
			}
		}
		#endregion

		/// <summary>
		/// Records the feed ids already shown and the last message for each screen area. The
		/// singleton shares them until a soft reset.
		/// </summary>
		public class FeedTextDislayHistory : Assets.Scripts.Application.DesignPattern.Singleton<FeedTextDislayHistory>
		{
			private FeedTextDislayHistory()
			{
				// lastMessageDictionary is already set here, because field initializers run before
				// the constructor body. That makes it safe to subscribe Reset now.
				this.idList = new List<long>();

				var softResetManager = Assets.Scripts.Application.DesignPattern.Singleton<SoftResetManager>.Instance;
				// A soft reset clears both the shown ids and the last messages.
				softResetManager.OnExecSoftResetCallBackAbsolute +=
					new UnityEngine.Events.UnityAction(this.Reset);
			}

			private List<long> idList;
			public void Reset()
			{
				this.idList.Clear();
				this.lastMessageDictionary.Clear();
			}
			public void Add(long id)
			{
				// Duplicates are kept. An id added twice stays listed until the next Reset.
				this.idList.Add(id);
			}

			/// <summary>
			/// True means the id has not been recorded yet. False means it is already in the list.
			/// </summary>
			public bool CheckId(long id)
			{
				if( this.idList.Contains(id)) {
					return false;
				}
				return true;
			}

			private Dictionary<FeedTarget, string> lastMessageDictionary = new Dictionary<FeedTarget, string>();

			public void SetLastMessage(FeedTarget target, string message)
			{
				// Setting a target again overwrites its earlier message.
				if( lastMessageDictionary.ContainsKey(target) ) {
					lastMessageDictionary[target] = message;
				} else {
					lastMessageDictionary.Add(target, message);
				}
			}

			public string GetLastMessage(FeedTarget target)
			{
				if( lastMessageDictionary.ContainsKey(target) ) {
					return lastMessageDictionary[target];
				} else {
					// A target with no stored message yields an empty string rather than null.
					return string.Empty;
				}
			}
		}

		#region Cacher
		/// <summary>
		/// Indexes reward master rows two ways, built once at construction. Also holds user cards
		/// stored through SetUserCardById.
		/// </summary>
		private class RewardMasterCacher
		{
			private readonly System.Collections.Generic.IDictionary<long, Quanonia.Reward[]> cacheById;
			private readonly System.Collections.Generic.IDictionary<RewardType, System.Collections.Generic.IDictionary<long, Quanonia.Reward[]>> cacheByTypeAndRewardId;
			private readonly System.Collections.Generic.IDictionary<long, Dorvatro.Card> cacheCardById;

			/// <summary>
			/// リワードマスタのキャッシュを作る
			/// </summary>
			public RewardMasterCacher()
			{
				var reward_list = Assets.Scripts.Application.DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Reward>();
				// Rows that share an id are kept together in seq_id order.
				cacheById = reward_list.GroupBy(x => x.id, x => x).ToDictionary(x => x.Key, x => x.OrderBy(y => y.seq_id).ToArray());
				// Grouped first by the master's type code cast to RewardType, then by reward_id.
				// Each inner array is in id order.
				cacheByTypeAndRewardId = reward_list.GroupBy(x => (RewardType)x.type, x => x).ToDictionary(x => x.Key, x => (System.Collections.Generic.IDictionary<long, Quanonia.Reward[]>)x.GroupBy(y => y.reward_id, y => y).ToDictionary(y => y.Key, y => y.OrderBy(z => z.id).ToArray()));
				// Starts empty, and only SetUserCardById fills it.
				cacheCardById = new System.Collections.Generic.Dictionary<long, Dorvatro.Card>();
			}

			/// <summary>
			/// タイプとリワードIDからリワード情報を取得
			/// </summary>
			/// <param name="type">リワードタイプ</param>
			/// <param name="rewardId">リワードID</param>
			/// <returns>ID順のリワード</returns>
			public System.Collections.Generic.IEnumerable<Quanonia.Reward> GetByTypeAndRewardId(RewardType type, long rewardId)
			{
				// A missing type or a missing reward id both yield an empty sequence.
				return cacheByTypeAndRewardId.ContainsKey(type) && cacheByTypeAndRewardId[type].ContainsKey(rewardId) ? cacheByTypeAndRewardId[type][rewardId].AsEnumerable()
					: System.Linq.Enumerable.Empty<Quanonia.Reward>();
			}

			/// <summary>
			/// リワードのid検索(先頭の1件)
			/// </summary>
			/// <param name="id">ID</param>
			/// <returns>リワード(無ければnull)</returns>
			public Quanonia.Reward GetSingleById(long id)
			{
				// Every GroupBy group holds at least one row, so [0] is the row with the lowest
				// seq_id.
				return cacheById.ContainsKey(id) ? cacheById[id][0] : null;
			}

			/// <summary>
			/// 報酬リワードのid検索
			/// </summary>
			/// <param name="id">ID</param>
			/// <returns>seq_id順のリワード</returns>
			public System.Collections.Generic.IEnumerable<Quanonia.Reward> GetMultipleById(long id)
			{
				return cacheById.ContainsKey(id) ? cacheById[id].AsEnumerable() : System.Linq.Enumerable.Empty<Quanonia.Reward>();
			}

			/// <summary>
			/// 保存したユーザーカードの取得
			/// </summary>
			/// <param name="id">ID</param>
			/// <returns>ユーザーカード(無ければnull)</returns>
			public Dorvatro.Card GetUserCardById(long id)
			{
				return this.cacheCardById.ContainsKey(id) ? this.cacheCardById[id] : null;
			}

			/// <summary>
			/// ユーザーカードの情報を保存
			/// </summary>
			public void SetUserCardById(long id,Dorvatro.Card card)
			{
				// Overwrites any card already stored under the id.
				this.cacheCardById[id] = card;
			}

		}
		#endregion

		/// <summary>
		/// アポイントメッセージ種別
		/// </summary>
		public enum AppointmentMessageType
		{
			Start       = 1, // アポイント開始
			Check       = 2, // アポイント認証
			ClearPrefix = 3, // アポイント離席依頼後メッセージ
			ClearPostfix = 4, // アポイント離席依頼前メッセージ（時間による変化用）
		}

		/// <summary>
		/// バナーリンクタイプ
		/// </summary>
		public enum BannerLinkType
		{
			None             = 0, // リンク先なし
			SceneJump        = 1, // シーン遷移ジャンプ
			SceneJumpNotify  = 2, // お知らせ
			SceneJumpGacha   = 3, // ガチャ
			OpenChallenge    = 4, // チャレンジシートを開く
			SceneJumpMenu    = 5, // メニュー画面
		}

		/// <summary>
		/// バナー表示場所タイプ
		/// </summary>
		public enum BannerType
		{
			LiveLesson      = 0, // ライブレッスンボーナスバナー
			Home            = 1, // ホームバナー
			AlbamEvent      = 2, // アルバムイベント
			HomeEventButton = 3, // ホーム上部のイベントボタン
			EventBoost		= 4, // イベントブースト(アイテム)バナー
		}

		/// <summary>
		/// 誕生祭タイプ
		/// </summary>
		public enum BirthFestivalType
		{
			BirthEve    = 1, // 誕生祭前夜祭
			BirthFestival = 2, // 誕生祭
			PlayerBirth = 3, // プレイヤー誕生日
		}

		/// <summary>
		/// キャンペーンタイプ
		/// </summary>
		public enum CampaignType
		{
			None          = 0, // 無し
			RewardUpgradeA = 1, // 献上召喚が特別に選べるA
			RewardUpgradeB = 2, // 献上召喚が特別に選べるB
			RewardUpgradeC = 3, // 献上召喚が特別に選べるC
			Challenge1    = 4, // タスクチャレンジ１
			Challenge2    = 5, // タスクチャレンジ２
			Challenge3    = 6, // タスクチャレンジ３
			Challenge4    = 7, // タスクチャレンジ4
		}

		/// <summary>
		/// チャレンジ種別
		/// </summary>
		public enum ChallengeType
		{
			Common = 0, // 共通: no counted target, done at once
			Total = 1, // 累計
			Daily = 2, // 日替わり
			Limitday = 3, // 限定デイリー
			Beginner = 4, // ビギナー
		}

		/// <summary>
		/// クリア報酬の表示用データ
		/// </summary>
		public struct ClearRewardContents
		{
			/// <summary>Normarl報酬</summary>
			public Quanonia.Reward clearReward;
			/// <summary>Chapter報酬</summary>
			public Quanonia.Reward chapterClearReward;
			/// <summary>Perfect報酬</summary>
			public Quanonia.Reward perfectClearReward;
		}

		/// <summary>
		/// 演出周回種別
		/// </summary>
		public enum EncoreType
		{
			Normal = 1, // 通常周回
			Special = 2, // スペシャル周回
			Secret = 3, // シークレット周回: ピックアップ周回
		}

		/// <summary>
		/// 機能解放報酬タイプ
		/// </summary>
		public enum FeatureEpRewardType
		{
			Normal = 0,
			Loop = 1,
		}

		/// <summary>
		/// 機能の参照先
		/// </summary>
		public enum FeatureHowToLink
		{
			None = 0,
			Scene = 1,
			Reward = 2,
			Ranking = 3,
		}

		/// <summary>
		/// 機能を説明する節
		/// </summary>
		public enum FeatureTerm
		{
			Before = 0,
			Teaser = 1,
			Session = 2,
			Result = 3,
			After = 4,
		}

		/// <summary>
		/// 機能種別
		/// </summary>
		public enum FeatureType
		{
			Event01 = 1,
			Event02 = 2,
			Event03 = 3,
		}

		/// <summary>
		/// お知らせのログが使用可能な領域
		/// </summary>
		public enum FeedTarget
		{
			Loading = 0,
			Home = 1,
			EventTop = 2,
		}

		/// <summary>
		/// フィードタイプ
		/// </summary>
		public enum FeedType
		{
			Normal = 0, // 通常
			TotalChallenge = 1, // 累計チャレンジ
			DaylyChallenge = 2, // デイリーチャレンジ
			Present = 3, // プレゼント
		}

		/// <summary>
		/// ホーム画面機能タイトル表示データ
		/// </summary>
		public enum FuncTutorialTitle
		{
			/// <summary>
			/// Values follow declaration order from 0, so inserting a member shifts every later
			/// value.
			/// </summary>
			Training01 = 0,  // ユニット特訓
			Training02,      // 編成
			Training03,      // 特訓
			Awakening,       // 覚醒
			Appointment,     // アポイント
		}

		/// <summary>
		/// ヘルプ種別
		/// </summary>
		public enum HelpType
		{
			Help = 0,     // ヘルプ
			Inquiry,      // お問合せ
		}

		/// <summary>
		/// ホーム吹き出し条件分類
		/// </summary>
		enum HomeMessageCondtionType
		{
			/// <summary>
			/// Values are implicit from 0, so reordering the members changes them.
			/// </summary>
			AllWays,
			Day,
			Time,
			UserBirthDay,
			DearPoint,
			Prezent,
			leavingTime
		}

		/// <summary>
		/// アイテム種別
		/// </summary>
		public enum ItemType
		{
			Leaf                    = 1,  // レアメダル
			FriendPoint             = 2,  // フレンドポイント
			ApRecover               = 3,  // APリカバリー
			Continue                = 4,  // パズルコンティニュー
			AppointmentShortcut     = 5,  // アポイントショートカット
			GachaTicket             = 6,  // ガチャチケット
			Evolution               = 7,  // カード進化
			None                    = 8,  // アイテム無し
			ApRecoverTime           = 9,  // AP削減時間
			StagePlayerExp          = 10, // ステージプレイヤー経験値
			StageCardExp            = 11, // ステージカード経験値
			StageLeaf               = 12, // ステージレアメダル
			EnhancementCardExp      = 13, // 強化カード経験値
			EnhancementLeafSale     = 14, // 強化レアメダル売却
			FriendPointSale         = 15, // フレンドポイント売却
			AppointmentReward       = 16, // アポイント依頼報酬
			LoginBonusIncrease      = 17, // ログインボーナス増加
			ArStageAdd              = 18, // ARステージ追加
			AdventureSenarioAdd     = 19, // アドベンチャーシナリオ追加
			EventPoint              = 20, // イベントポイント
			EventCollection         = 21, // イベントコレクション
			EventProbabilityUp      = 22, // イベント確率上昇
			RaidPointRecover        = 23, // レイドポイント回復
			EventCardExp            = 24, // イベントカード経験値
			EventCardEvolution      = 25, // イベントカード進化
			ComebackGachaPuzzleTicket = 26, // カムバックガチャ パズルチケット
			RelationshipIncrease    = 27, // 相思相愛ポイント増加
			Enhancement             = 28, // カード強化
			SkillEnhancement        = 29, // 特技強化
			EnhanceEvolution        = 30, // 進化
			LimitBreak              = 31, // 限界突破
			DearpointOshimen        = 32, // 相思相愛ポイント（推しメン登録）
			DearpointActiveUnit     = 33, // 相思相愛ポイント（出撃）
			VipMember               = 34, // VIP
			TypeFragment            = 35, // 属性かけら
			EventEncoreBoost        = 36, // イベント周回ブースト
		}

		/// <summary>
		/// クエスト一覧表示タイプ
		/// </summary>
		public enum QuestListType
		{
			HideLock = 1, // ロック項目を表示しない
			ShowLock = 2, // ロック項目を表示する
		}

		/// <summary>
		/// クエストタイプ
		/// </summary>
		public enum QuestType
		{
			/// <summary>
			/// Values after Tutorial are implicit, so order decides each number.
			/// </summary>
			Tutorial = 0,  // チュートリアル
			MainStory,     // メインストーリー
			Daily,         // デイリー
			Gerira,        // ゲリラ
			Event,         // イベント
		}

		/// <summary>
		/// リワードタイプ
		/// </summary>
		public enum RewardType
		{
			/// <summary>
			/// RewardMasterCacher casts the master's type code to this enum to build its index.
			/// </summary>
			None            = 0, // なし
			Item            = 1, // アイテム
			Card            = 2, // カード
			Promotion       = 3, // プロモーション
			PlayerExp       = 4, // プレイヤー経験値
			CardExp         = 5, // カード経験値
			HomeBackground  = 6, // ホーム背景
			HomeMemberPicture = 7,//ユーザギャラリー表示データ
		}

		/// <summary>
		/// アイテムショップ商品内容の更新
		/// </summary>
		public enum ShopRestockType
		{
			/// <summary>更新設定無し</summary>
			RestockTypeNone = 0,

			/// <summary>固定値で更新</summary>
			RestockTypeFixed = 1,

			/// <summary>交換時に購入限界値が０であれば更新</summary>
			RestockTypeSoldOut = 2,

			/// <summary>指定された日時に更新</summary>
			RestockTypeDate = 3,

			/// <summary>定数意外であれば更新</summary>
			RestockTypeInf = 4,

			/// <summary>Always in stock, whatever was bought before</summary>
			RestockTypeAmplify = 5,
		}

		/// <summary>
		/// ステージシークレット開放判定タイプ
		/// </summary>
		public enum StageSecretUnlockType
		{
			None         = 0, // 開放条件無し
			Stage        = 1, // 指定したステージをクリアしている
			DearPoint    = 2, // 指定したカードの相思相愛ポイントが指定値以上である
			AllStage     = 3, // 全ステージをクリアしている
		}

		/// <summary>
		/// ストーリーメディアタイプ
		/// </summary>
		public enum StoryMediaType
		{
			Story = 1, // ストーリー
			Movie = 2, // ムービー
			AR = 3,    // AR
			/// <summary>
			/// Unknown is 0 even though it is listed last. Explicit values make the order
			/// irrelevant.
			/// </summary>
			Unknown = 0,
		}

		/// <summary>
		/// ストーリー対象イベント
		/// </summary>
		public enum StoryTargetEvent
		{
			Prologue    = 1, // 開始時
			Epilogue    = 2, // 終了時
		}

		/// <summary>
		/// ストーリー種別
		/// </summary>
		public enum StoryType
		{
			Other         = 0, // no story in master data
			Group         = 1, // グループストーリー
			Member        = 2, // メンバーストーリー
			Card          = 3, // カードストーリー
			PuzzleBefore  = 4, // アライブ開始前会話
			PuzzleAfter   = 5, // アライブ終了後会話
			Event         = 6, //期間限定ストーリー
		}

		/// <summary>
		/// チュートリアル種別
		/// </summary>
		public enum TutorialTitle
		{
			/// <summary>
			/// Values run on from 0 in declaration order. New titles go at the end, or every later
			/// value shifts.
			/// </summary>
			Initialize = 0,  // セーブデータを初期化する(チュートリアルなど消える可能性があるものは左の続きに詰める)
			Install,         // 使用許諾
			Term,            // 利用規約
			Download,        // ダウンロード中
			Prologue,        // プロローグ
			Profile,         // プロフィール入力画面
			Adv01,           // アイドル豆知識
			Puzzle01,        // ステップバイステップ
			Adv02,           // いつかナハトも
			Oshimen,         // 相思相愛
			Adv03,           // 大切なもの
			Home01,          // ホーム画面
			LiveLesson01,    // ライブレッスン
			Puzzle02,        // アルバムパズル
			LiveLesson02,    // ライブツアー
			GachaTop,        // 勧誘チャンス
			MemberTop,       // 誘惑タイム
			Home02,          // ライバル登場
			LiveLesson03,    // イベントライブ
		}

		/// <summary>
		/// ユーザーストーリー状態
		/// </summary>
		public enum UserStoryStatus
		{
			Lock = 0,
			Unread = 1,
			Readed = 2,
		}

		/// <summary>
		/// VIP効果種別
		/// </summary>
		public enum VipItemType
		{
			/// <summary>
			/// IsVipTypeUp casts the master type to this enum, so these numbers must stay in step
			/// with the master.
			/// </summary>
			None                 = 0,  // (効果なし)
			LoginBouns           = 1,  // ログインボーナス増加
			ApUp                 = 2,  // AP回復量上昇
			StageClearLeafUp     = 3,  // パズルステージクリアAP上昇
			StageClearCardExpUp  = 4,  // パズルステージクリアカード経験値上昇
			TrainingExpUp        = 5,  // 特訓経験値上昇
			FriendPointUp        = 6,  // フレンドポイント上昇
		}

		/// <summary>
		/// VIP相当
		/// </summary>
		public enum VipRank
		{
			Silver = 1, // VIP
			Gold = 2,   // PremiumVIP
		}
	}
}

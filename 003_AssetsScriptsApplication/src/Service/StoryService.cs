using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;
using Pcommon;
using Quanonia;
using Dorvatro;
using Card = Dorvatro.Card;
using System.Collections;
using System.Linq;

namespace Assets.Scripts.Application.Service
{
	public class StoryService : ServiceBase
	{
		/// <summary>
		/// ストーリーの既読リクエストを送る
		/// </summary>
		public static IEnumerator RequestPostStoryRead(AdventureModel model)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("story/read", null, InteractableMask.None, ScreenMask.None);
			client.Parameters["story_id"] = model.StoryId.ToString();
			if (model.IsNameRankUp)
			{
				client.Parameters["is_rankup"] = "1";
			}
			if (model.UserCardId == 0)
			{

			}
			else
			{
				client.Parameters["card_id"] = model.UserCardId.ToString();
				client.Parameters["choice_id"] = "-1";
			}

			// This block must stay after the card branch: when a choice is set it overwrites
			// choice_id "-1" with the chosen index, and it sends card_id even when UserCardId is
			// 0.
			if(model.IsCurrentChoiced){
				client.Parameters["card_id"] = model.UserCardId.ToString();
				client.Parameters["choice_id"] = model.CurrentChoicedIndex.ToString();
			}

			// Set before the post is awaited, so the flag is already true if the request then
			// fails.
			model.IsRequestedStoryRead = true;
			yield return client.Post();
		}

		/// <summary>
		/// 既読リクエストを送る
		/// </summary>
		/// <returns>The request post story read.</returns>
		/// <param name="storyId">Story identifier.</param>
		/// <param name="user_card_id">User card identifier.</param>
		public static IEnumerator RequestPostStoryRead(long storyId , long user_card_id = 0 )
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("story/read");
			client.Parameters["story_id"] = storyId.ToString();
			if (user_card_id == 0)
			{

			}
			else
			{
				client.Parameters["card_id"] = user_card_id.ToString();
				client.Parameters["choice_id"] = "-1";
			}
			yield return client.Post();
		}

		/// <summary>
		/// ロックされてる可能性がるか？
		/// </summary>
		/// <returns><c>true</c>, if story lock was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		public static bool IsStoryLock(long story_id)
		{
			Dorvatro.Story userStory = UserService.StoredData.story.FirstOrDefault(s => s.story_id == story_id);

			// 無かったらストーリーにも無いので！
			if (userStory == null)
			{
				return false;
			}

			// Status codes as these checks read them: 0 locked, 1 unread, 2 read. A story with no
			// user record counts as none of the three.
			return userStory.status == (long)MasterUtil.UserStoryStatus.Lock;
		}

		/// <summary>
		/// 未読状態か？
		/// </summary>
		/// <returns><c>true</c>, if story unread was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		public static bool IsStoryUnread(long story_id)
		{
			Dorvatro.Story userStory = UserService.StoredData.story.FirstOrDefault(s => s.story_id == story_id);

			// 無かったらストーリーにも無いので！
			if (userStory == null)
			{
				return false;
			}

			return userStory.status == (long)MasterUtil.UserStoryStatus.Unread;
		}

		/// <summary>
		/// 既読済みかどうか
		/// </summary>
		/// <returns><c>true</c>, if story readed was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		public static bool IsStoryReaded(long story_id)
		{
			Dorvatro.Story userStory = UserService.StoredData.story.FirstOrDefault(s => s.story_id == story_id);

			// 無かったらストーリーにも無いので！
			if (userStory == null)
			{
				return false;
			}

			return userStory.status == (long)MasterUtil.UserStoryStatus.Readed;
		}

		/// <summary>
		/// ストーリー既読リクエストを送ることはあるか
		/// </summary>
		/// <returns><c>true</c>, if story can post read was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		/// <param name="user_card_id">User card identifier.</param>
		public static bool IsStoryCanPostRead(long story_id , long user_card_id = 0)
		{
			Quanonia.Story masterStory = MasterUtil.GetStory(story_id);

			// インストール読みだものは「強化」の度に一回閲覧するのでこんな感じ
			if(masterStory.story_type == (long)MasterUtil.StoryType.PuzzleBefore || masterStory.story_type == (long)MasterUtil.StoryType.PuzzleAfter)
			{
				// Types 4 and 5 ignore card_story records. They stay postable until the status is
				// 2, including when no user story exists.
				return !IsStoryReaded(story_id);
			}

			// 未読状態だったら問題ない
			if (StoryService.IsStoryUnread(story_id))
			{
				return true;
			}

			// user_card_idがあるとき、cardStoryのほうを見る
			if(user_card_id != 0)
			{
				// Already read with a card: postable only while no card_story record pairs this
				// card with this story.
				return !UserService.StoredData.card_story.Any(cs => cs.card_id == user_card_id && cs.story_id == story_id);
			}

			return false;
		}

		/// <summary>
		/// カードストーリーのブランチが解放されているか
		/// </summary>
		/// <returns><c>true</c>, if story choice opened was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		public static bool IsCardStoryChoiceOpened(long story_id , int choiceIndex)
		{
			Dorvatro.Story userStory = UserService.StoredData.story.FirstOrDefault(s => s.story_id == story_id);

			//無かったらストーリーにも無いので！
			if (userStory == null)
			{
				return false;
			}

			// choiceIndex is 1-based. Any value other than 1, 2 or 3 returns false.
			switch(choiceIndex)
			{
				case 1:
					return userStory.choice_1 != 0;
				case 2:
					return userStory.choice_2 != 0;
				case 3:
					return userStory.choice_3 != 0;
			}

			return false;
		}

		/// <summary>
		/// カードストーリーのブランチが解放されているか(カードID指定)
		/// </summary>
		/// <returns><c>true</c>, if story choice opened was ised, <c>false</c> otherwise.</returns>
		/// <param name="story_id">Story identifier.</param>
		public static bool IsCardStoryChoiceOpenedCardId(long story_id , long card_id)
		{
			// userStoryではなくて、CardStoryでやる
			CardStory userStory = UserService.StoredData.card_story.FirstOrDefault(s => (s.story_id == story_id && s.card_id == card_id));

			//無かったらストーリーにも無いので！
			if (userStory == null)
			{
				return false;
			}

			// choice_id が 0ならまだ選択してない
			if(userStory.choice_id == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		//カードが閲覧可能、かつ未読のストーリーがあるか
		public static bool IsNewCardStory(Card card)
		{
			// Stories are looked up by the card's card_id, but read records are matched on its id.
			var storyList = MasterUtil.GetStoryListFromCardId(card.card_id);
			var cardStoryList = UserService.StoredData.card_story;

			foreach(var data in storyList)
			{
				//解放条件を満たしているか
				if (!IsOpenCardStory(card, data)) continue;
				//未読であるか
				var value = cardStoryList.Find(d => d.story_id == data.id && d.card_id == card.id);

				// One unlocked story with no card_story record for this card is enough to make it
				// new.
				if(value == null) return true;
			}
			return false;
		}

		public static bool IsOpenCardStory(Card card, Quanonia.Story story)
		{
			//覚醒解放条件
			if(story.awakening_type == 1) return card.level >= story.card_lv;
			//覚醒経由解放条件
			else if(story.awakening_type == 2 || story.awakening_type == 3)
			{
				CardProperty property = MasterUtil.GetCardProperty(card);
				// Types 2 and 3 open only if the card's property has the same awakening type.
				// card_lv 0 then means no level gate.
				if(property != null && property.awakening_type == story.awakening_type)
				{
					if(story.card_lv != 0) return card.level >= story.card_lv;
					return true;
				}
			}

			// Any other awakening type never opens.
			return false;
		}

		public static long GetCardStoryChoicedId(long user_card_id, long story_id)
		{
			CardStory story = UserService.StoredData.card_story.FirstOrDefault(cs => cs.card_id == user_card_id && cs.story_id == story_id);

			// A missing record also gives 0, the same value as a record with no choice made, so
			// callers cannot tell the two apart.
			if(story == null) return 0;

			return story.choice_id;
		}

		/// <summary>
		/// ストーリーグループを開く
		/// </summary>
		public static IEnumerator RequestPostStoryGroupOpen(long story_id)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("story/group/open");
			client.Parameters["story_id"] = story_id.ToString();
			yield return client.Post();
		}
	}
}

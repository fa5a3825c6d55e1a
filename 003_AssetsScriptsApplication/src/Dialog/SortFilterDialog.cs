/*
 * Runs the sort-and-filter dialog and holds the static sorting that applies its result.
 * InitializeDialog loads a SettingData into the FilterController and the sort buttons. OK packs
 * the current masks and sort type into a new SettingData, hands it to the callback and then ends
 * the dialog; the back key ends it without a callback. Each SortList keeps the entries whose
 * rarity, attribute and type pass the masks, turns them into sort-key objects and orders them by
 * the key list of the chosen SortType. It then returns the original objects in a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Extensions;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Dialog
{
    public class SortFilterDialog : DialogBase
    {
        /// <summary>
        /// The values double as indexes into sortTypeOnButton, sortTypeOnObj and both orderList
        /// tables, so all of them must keep this order.
        /// </summary>
        public enum SortType
        {
            LabelGetTheOrder,
            LabelRarityOrder,
            LabelLvOrder,
            LabelAttributeOrder,
            LabelMemberNameOrder,
            LabelSkillLvOrder,
            LabelEventBoostOrder,
        }

        [SerializeField]
        UIButton OKButton;
        [SerializeField]
        FilterController filterController;
        [SerializeField]
        GameObject[] sortTypeOnObj;
        [SerializeField]
        UIButton[] sortTypeOnButton;

        public struct SettingData
        {
            public long filterRarity;
            public long filterAttribute;
            public long filterType;
            public SortType sortType;
        }
        
		public class SettingOption
		{
		    public SortType defaultSortType;
		    public bool defaultSortOder;
		    public bool isLibrary;

		    public SettingOption()
		    {
		        defaultSortType = SortType.LabelGetTheOrder;
		        defaultSortOder = true;
		        isLibrary = false;
		    }
		}
        
        private UnityAction<SettingData> onClickCallback;
        private SortType sortType;
        private SettingOption settingOption;

        private void Awake()
        {
            foreach (var button in sortTypeOnButton.Select((b, i) => new {b, i}))
            {
                // Button i selects SortType i.
                button.b.onClick.AddListener(() => OnClickButtonSortType((SortType) button.i));
            }

            OKButton.onClick.AddListener(OnClickButtonOK);
            // Added after OnClickButtonOK so the callback receives the settings before the dialog
            // ends.
            OKButton.onClick.AddListener(ReqEndDialog);

            // The back key closes the dialog without calling onClickCallback; AddTo disposes the
            // listener together with this component.
            BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() =>
            {
                ReqEndDialog();
            }).AddTo(this);
        }

		public void InitializeDialog(SettingData data, SettingOption option, UnityAction<SettingData> callback)
        {
            Initialize ();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);

            filterController.Initialize(data.filterRarity, data.filterAttribute, data.filterType);
            // Going through the click handler also shows the matching check object.
            OnClickButtonSortType(data.sortType);

            settingOption = option;

            // Library mode disables the get-order, level and skill-level buttons; a sort type
            // passed in data is still applied.
            if (settingOption.isLibrary)
            {
                sortTypeOnButton[(int) SortType.LabelGetTheOrder].interactable = false;
                sortTypeOnButton[(int) SortType.LabelLvOrder].interactable = false;
                sortTypeOnButton[(int) SortType.LabelSkillLvOrder].interactable = false;
            }
            onClickCallback = callback;
		}

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
        }

        public void OnClickButtonOK()
        {
            if (onClickCallback != null)
            {
                var data = new SettingData();
                data.filterAttribute = filterController.FilterAttribute;
                data.filterRarity = filterController.FilterRarity;
                data.filterType = filterController.FilterType;
                data.sortType = sortType;

                onClickCallback(data);
            }
        }

        public void OnClickButtonSortType(SortType type)
        {
            sortType = type;

            foreach(var obj in sortTypeOnObj)
            {
                obj.SetActive(false);
            }

            // Only the check object at the type's index stays active.
            sortTypeOnObj[(int)type].SetActive(true);
        }

        /// <summary>
        /// Holds one entry's sort keys; the orderList strings name these properties.
        /// </summary>
        public class SortCard
        {
            public long cardId { get; set; }
            public long id { get; set; }
            public long rarity { get; set; }
            public long level { get; set; }
            public long attribute { get; set; }
            public long skillLevel { get; set; }
            public long memberGroup { get; set; }
            public long memberOrder { get; set; }
            public long boost { get; set; }
            public bool isCard { get; set; }

            public Dorvatro.Card ucard;
        }
        
        /// <summary>
        /// Carries the story so that story lists reuse the card sort keys.
        /// </summary>
        public class SortStory : SortCard
        {
            public Dorvatro.Story ustory;
        }
        
        public static List<Dorvatro.Card> SortList(List<Dorvatro.Card> list, bool order, SettingData data)
        {
            // Holds one key list per SortType in enum order, each led by the key that the sort
            // type is named for.
            var orderList = new List<string[]>
            {
                new[] {"id"},
                new[] {"rarity", "memberOrder", "id"},
                new[] {"isCard", "level", "memberOrder", "id"},
                new[] {"attribute", "memberOrder", "rarity", "id"},
                new[] {"memberGroup", "memberOrder", "rarity", "id"},
                new[] {"skillLevel", "memberOrder", "rarity", "id"},
                new[] {"boost", "memberOrder", "rarity", "id"},
            };
            // FindAll builds a new list, so the caller's list is left unchanged.
            var sortList = list
                .FindAll(_ucard =>
                {
                    var card = _ucard.GetCardMaster();
                    var cardProperty = _ucard.GetCardProperty();
                    // A card without property data counts as attribute 0.
                    var attribute = cardProperty != null ? cardProperty.score_attribute : 0;

                    // A card passes when the mask has bit 63 or the card's own bit. For example,
                    // mask 8 (1L << 3) keeps rarity 3 and drops rarity 2, while filterDefault
                    // keeps every card.
                    var filterRarity = (data.filterRarity & (long.MinValue | (1L << (int) card.rarity))) != 0;
                    var filterAttribute = (data.filterAttribute & (long.MinValue | (1L << (int) attribute))) != 0;
                    var filterType = (data.filterType & (long.MinValue | (1L << (int) card.type))) != 0;
                    return filterRarity && filterAttribute && filterType;
                })
                .Select(_ucard =>
                {
                    var card = _ucard.GetCardMaster();
                    var cardProperty = _ucard.GetCardProperty();
                    var boost = MasterUtil.GetCurrentBoostValueByCardId(card.id);
                    var member = card.GetMemberMaster();
                    // When descending, memberGroup is XORed with long.MaxValue, so groups stay
                    // ascending either way: groups 1 and 2 become MaxValue-1 and MaxValue-2, and
                    // the descending sort still puts group 1 first. A card with no member gets
                    // MaxValue ascending and 0 descending, so it sorts last in both directions.
                    var sortCard = new SortCard
                    {
                        ucard = _ucard,
                        cardId = _ucard.card_id,
                        id = _ucard.id,
                        rarity = card.rarity,
                        level = _ucard.level,
                        attribute = cardProperty != null ? cardProperty.score_attribute : 0,
                        skillLevel = _ucard.active_skill_level,
                        memberGroup = (order ? 0 : long.MaxValue) ^ (member != null ? member.group_id : long.MaxValue),
                        memberOrder = (member != null ? member.order : 0),
                        boost = boost,
                        isCard = card.type == 0,
                    };
                    return sortCard;
                });

            if (order)
            {
                // order true sorts ascending and false sorts descending by the chosen key list.
                sortList = sortList.OrderBy(orderList[(int) data.sortType]);
            }
            else
            {
                sortList = sortList.OrderByDescending(orderList[(int)data.sortType]);
            }

            // The deferred filter and master lookups run here when ToList enumerates.
            return sortList.Select(card => card.ucard).ToList();
        }

        /// <summary>
        /// Applies the same filter and sort as the card overload, using each story's card.
        /// </summary>
        public static List<Dorvatro.Story> SortList(List<Dorvatro.Story> list, bool order, SettingData data)
		{
			var orderList = new List<string[]>()
			{
				new[] {"id"},
				new[] {"rarity", "memberOrder", "id"},
				new[] {"isCard", "level", "memberOrder", "id"},
				new[] {"attribute", "memberOrder", "rarity", "id"},
				new[] {"memberGroup", "memberOrder", "rarity", "id"},
				new[] {"skillLevel", "memberOrder", "rarity", "id"},
				new[] {"boost", "memberOrder", "rarity", "id"},
			};
			var sortList = list
               .FindAll(_ustory =>
               {
                   var ucard = UserService.GetCardFromStory(_ustory);
                   // Stories whose card cannot be found are dropped before any lookup on that
                   // card.
                   if (ucard == null) { return false; }
                   
                   var card = ucard.GetCardMaster();
                   var cardProperty = ucard.GetCardProperty();
                   var attribute = cardProperty != null ? cardProperty.score_attribute : 0;

                   var filterRarity = (data.filterRarity & (long.MinValue | (1L << (int) card.rarity))) != 0;
                   var filterAttribute = (data.filterAttribute & (long.MinValue | (1L << (int) attribute))) != 0;
                   var filterType = (data.filterType & (long.MinValue | (1L << (int) card.type))) != 0;
                   return filterRarity && filterAttribute && filterType;
               })
               .Select(_ustory =>
               {
                   // The card is looked up again for each kept story, and id and cardId come from
                   // the card, not the story.
                   var ucard = UserService.GetCardFromStory(_ustory);
                   var card = ucard.GetCardMaster();
                   var cardProperty = ucard.GetCardProperty();
                   var boost = MasterUtil.GetCurrentBoostValueByCardId(card.id);
                   var member = card.GetMemberMaster();
                   var sortStory = new SortStory
                    {
                        ustory = _ustory,
                        cardId = ucard.card_id,
                        id = ucard.id,
                        rarity = card.rarity,
                        level = ucard.level,
                        attribute = cardProperty != null ? cardProperty.score_attribute : 0,
                        skillLevel = ucard.active_skill_level,
                        memberGroup = (order ? 0 : long.MaxValue) ^ (member != null ? member.group_id : long.MaxValue),
                        memberOrder = (member != null ? member.order : 0),
                        boost = boost,
                        isCard = card.type == 0,
                    };
                   return sortStory;
               });

            if (order)
            {
                sortList = sortList.OrderBy(orderList[(int) data.sortType]);
            }
            else
            {
                sortList = sortList.OrderByDescending(orderList[(int)data.sortType]);
            }

            // Returns the stories themselves in sorted order.
            return sortList.Select(story => story.ustory).ToList();
		}
	}
}

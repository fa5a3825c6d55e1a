/*
 * Wires the item menu together when the component starts. It loads master item data, wraps the
 * stored user data in a user object, and hands a list view, a hub of item-use services and a
 * selling service to ItemListPresenter. Any collaborator whose serialized prefab or list is left
 * empty is replaced by a private fake that does nothing, so the menu still builds. The hub's
 * completion stream is watched for relationship-increase items so the menu can raise an
 * unlocked-story notification. Show and Hide only toggle the root object.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Service;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemRoot : MonoBehaviour, IMenuPart
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private ItemList itemList;

        [SerializeField]
        private GameObject prefabOfDearPointIncreaseItemUsingWindow;

        [SerializeField]
        private GameObject prefabOfDearPointIncreaseItemUsingCompletionDialog;

        [SerializeField]
        private GameObject prefabOfItemSellingWindow;

        [SerializeField]
        private GameObject prefabOfItemSellingCompletionDialog;

        /// <summary>
        /// This subject is fed only by the subscription made in Start. That subscription uses
        /// Take(1), so it emits at most once per component lifetime, even if later relationship
        /// items also pass the check.
        /// </summary>
        private readonly Subject<Unit> onNotifyUnlockedStory = new Subject<Unit>();

        private void Start()
        {
            var masterItemRepository = new MasterItemRepository(new MasterEventRepository());
            // AddTo(this) ties the user, and the presenter below, to this component, so they are
            // disposed when its GameObject is destroyed.
            var user =
                new User(UserService.StoredData, masterItemRepository)
                    .AddTo(this);

            var serviceHub = new ItemUsingServiceHub();
            // Only the relationship-increase category is registered, so asking the hub to use an
            // item of any other category throws. The second prefab test relies on Unity's implicit
            // bool conversion of objects rather than a null comparison.
            serviceHub.AssingService(
                MasterUtil.ItemType.RelationshipIncrease,
                prefabOfDearPointIncreaseItemUsingWindow != null &&
                prefabOfDearPointIncreaseItemUsingCompletionDialog
                    ? (IItemUsingService)new DearPointIncreaseItemUsingService(
                        user,
                        prefabOfDearPointIncreaseItemUsingWindow,
                        prefabOfDearPointIncreaseItemUsingCompletionDialog)
                    : new FakeUsingService());

            IItemList il;
            // Without a serialized list, the presenter still gets an IItemList, but its elements
            // never raise use or sell events.
            if (itemList != null)
            {
                il = itemList;
            }
            else
            {
                il = new FakeItemList();
            }
            // The selling service is real only when both selling prefabs are set. Otherwise
            // FakeSellingService is passed.
            new ItemListPresenter(
                il,
                user,
                masterItemRepository,
                serviceHub,
                prefabOfItemSellingWindow != null &&
                prefabOfItemSellingCompletionDialog != null
                    ? (IItemSellingService)new ItemSellingService(
                        user,
                        prefabOfItemSellingWindow,
                        prefabOfItemSellingCompletionDialog)
                    : new FakeSellingService())
                .AddTo(this);

            // Keeps only completed relationship-increase items and checks at that moment whether
            // the unlock-stories dialog may open. The first match is forwarded to
            // onNotifyUnlockedStory, which is passed in as subscription state.
            serviceHub.ObserveOperationCompleted()
                .Where(x => x.Category == MasterUtil.ItemType.RelationshipIncrease)
                .Where(_ => UserService.CanOpenUnlockStoriesDialog())
                .Take(1)
                .SubscribeWithState(
                    onNotifyUnlockedStory,
                    (_, s) => s.OnNext(Unit.Default))
                .AddTo(this);
        }

        /// <summary>
        /// Show and Hide are no-ops when root is not assigned.
        /// </summary>
        public void Show()
        {
            if (root != null)
            {
                root.SetActive(true);
            }
        }

        public void Hide()
        {
            if (root != null)
            {
                root.SetActive(false);
            }
        }

        public IObservable<Unit> ObserveNotifyUnlockedStory()
        {
            return onNotifyUnlockedStory;
        }

        #region Fake classes

        /// <summary>
        /// Hands out elements that ignore every setter and whose use and sell streams never fire,
        /// so no item action can start from this list. RemoveElement does nothing.
        /// </summary>
        private class FakeItemList : IItemList
        {
            public IItemDisplay AddElement()
            {
                return new FakeElement();
            }

            public void RemoveElement(IItemDisplay element)
            {
            }

            private class FakeElement : IItemDisplay
            {
                public void SetName([NotNull] ItemName value)
                {
                }

                public void SetDescription([NotNull] ItemDescription value)
                {
                }

                public void SetIconResourceId(ResourceId value)
                {
                }

                public void SetCount(long value)
                {
                }

                public void ShowButtonToUse()
                {
                }

                public void HideButtonToUse()
                {
                }

                public void ShowButtonToSell()
                {
                }

                public void HideButtonToSell()
                {
                }

                public IObservable<Unit> ObserveUse()
                {
                    return Observable.Never<Unit>();
                }

                public IObservable<Unit> ObserveSell()
                {
                    return Observable.Never<Unit>();
                }
            }
        }

        /// <summary>
        /// Neither stream ever emits, so a caller waiting on DoAsync never proceeds and no
        /// completion reaches the hub's listeners.
        /// </summary>
        private class FakeUsingService : IItemUsingService
        {
            public IObservable<Unit> DoAsync(MasterItem item)
            {
                return Observable.Never<Unit>();
            }

            public IObservable<MasterItem> ObserveOperationCompleted()
            {
                return Observable.Never<MasterItem>();
            }
        }

        /// <summary>
        /// Unlike the using fake, DoAsync emits one Unit and completes at once, while the
        /// completion stream stays silent.
        /// </summary>
        private class FakeSellingService : IItemSellingService
        {
            public IObservable<Unit> DoAsync(MasterItem item)
            {
                return Observable.ReturnUnit();
            }

            public IObservable<MasterItem> ObserveOperationCompleted()
            {
                return Observable.Never<MasterItem>();
            }
        }

        #endregion
    }
}

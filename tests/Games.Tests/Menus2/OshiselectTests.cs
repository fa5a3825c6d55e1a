/*
 * Each test builds a MenusWorld whose setup gives the master and the user a second member, then
 * drives the favourite-member classes directly rather than through a loaded screen. Status builds
 * the editing status from the user data the game loaded. Its changing service gets two inactive
 * dialog prefabs made by Prefab, whose UIButton children are wired into each dialog's private
 * fields by name. Tap waits for a dialog of a given type to show, then clicks a child button found
 * by that same name. Each test then runs the engine loop until the favourite seen through
 * ObserveOshimen, and the stored user's oshimen_id, show the outcome.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.Menu.FirstOshiselect;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Xunit;
using ChangingService = Assets.Scripts.Application.Menu.Oshiselect.ChangingService;
using OshimenEditingStatus = Assets.Scripts.Application.Menu.Oshiselect.OshimenEditingStatus;

namespace Games.Tests.Menus2
{
    // The favourite member (oshimen) chosen among the members the player has, as the favourite
    // member screen joins its parts: the user, the members with their master profile, the
    // editing status, and the change confirmed in its dialog, sent to the server and acknowledged;
    // and the first favourite chosen among the master's members, as the first run's screen does.
    public class OshiselectTests
    {
        /// <summary>
        /// Id of the member AddSecondMember adds. The default user's favourite is member 1, as the
        /// tests assert before any change.
        /// </summary>
        const long Second = 2;

        static void AddSecondMember(GameState state)
        {
            // The existing master members get a birthday and an empty birthplace and
            // constellation, the same profile fields the new row is given.
            foreach (var member in state.Master.member)
            {
                member.birthday = "2000-04-01";
                member.birthplace = "";
                member.constellation = "";
            }
            // Order 2 puts her after the default member. Her last and first names together give
            // "BSecond", the profile name the first test checks.
            state.Master.member.Add(new Quanonia.Member { id = Second, lastname = "B", firstname = "Second", birthday = "2001-05-02", birthplace = "", constellation = "", order = 2 });
            // The row is under the user's own uid, and Status builds its member collection from
            // these rows, so this row is what puts her among the choices.
            state.Data.member.Add(new Dorvatro.Member { uid = state.Data.user.uid, member_id = Second });
        }

        /// <summary>A dialog as its prefab holds it: inactive, its buttons in the fields the screen's designer sets.</summary>
        static GameObject Prefab<T>(params string[] buttons) where T : MonoBehaviour
        {
            var root = new GameObject(typeof(T).Name);
            // The root is deactivated before the dialog component is added, so the dialog's Awake
            // does not run until something activates it, as with an instantiated prefab.
            root.SetActive(false);
            var dialog = root.AddComponent<T>();
            foreach (var field in buttons)
            {
                // Each child is named after the field it fills, so Tap can find the button with
                // transform.Find and the same string.
                var child = new GameObject(field, typeof(RectTransform));
                child.transform.SetParent(root.transform);
                var button = child.AddComponent<UIButton>();
                button.targetGraphic = child.AddComponent<Image>();
                // GetField returns null for a name the dialog type does not declare as a private
                // instance field, and SetValue then throws.
                typeof(T).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, button);
            }
            return root;
        }

        static OshimenEditingStatus Status()
        {
            IUser user = null;
            // The callback assigns user, and the next lines read it. The repository's observable
            // must therefore emit during Subscribe, or each MemberInstance gets a null user.
            new UserRepository(UserService.StoredData).GetUserAsync().Subscribe(u => user = u);
            var masters = new MasterMemberRepository();
            // Each owned member row is joined with its master row by member id.
            var members = new MemberCollection(UserService.StoredData.member.Select(m =>
                (IMember)new MemberInstance(user, m, masters.GetById(new Assets.Scripts.Application.Menu.Item.MemberId(m.member_id)), 0)), user);
            var service = new ChangingService(Prefab<ChangingConfirmationDialog>("buttonToDecide", "buttonToCancel"), Prefab<ChangingCompletionDialog>("okButton"));
            return new OshimenEditingStatus(user, service, members);
        }

        /// <summary>Taps the button of that name once the dialog holding it has shown and started.</summary>
        static void Tap<T>(string button) where T : Component
        {
            T shown = null;
            // FindObjectOfType finds only active objects, so this waits, up to its bound of 3600,
            // until the dialog has been instantiated and activated.
            Assert.True(EngineLoop.RunUntil(() => (shown = UnityEngine.Object.FindObjectOfType<T>()) != null, 3600));
            // One more frame lets the dialog's Start run before its button is clicked.
            EngineLoop.RunFrame();
            shown.transform.Find(button).GetComponent<UIButton>().onClick.Invoke();
        }

        [Fact]
        public void ChoosingAnotherMemberConfirmedMakesHerTheFavouriteUntilTomorrow()
        {
            using (new MenusWorld(AddSecondMember))
            {
                var status = Status();
                var pane = Prefab<MemberSelectPane>("buttonToDecide");
                pane.SetActive(true);
                // The presenter binds the pane's decide button to the status, enabling it only for
                // a member who can become the favourite.
                new MemberSelectorPresenter(pane.GetComponent<MemberSelectPane>(), status);
                var decide = pane.GetComponentInChildren<UIButton>();
                IMember oshimen = null;
                status.ObserveOshimen().Subscribe(m => oshimen = m);
                Assert.Equal(1, status.GetSelectedMemberId());
                Assert.False(decide.interactable); // she is the favourite already

                status.SelectMemberById(Second);
                Assert.True(decide.interactable);
                // The click starts the change, and the changing service shows its confirmation
                // dialog.
                decide.onClick.Invoke();
                Tap<ChangingConfirmationDialog>("buttonToDecide");
                // The confirmation closes as the acknowledgement shows; the player taps OK after.
                Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<ChangingConfirmationDialog>() == null, 3600));
                Tap<ChangingCompletionDialog>("okButton");
                // oshimen is updated through the subscription above once the server has
                // acknowledged the change.
                Assert.True(EngineLoop.RunUntil(() => oshimen.MemberId == Second, 3600));

                Assert.Equal(Second, UserService.StoredData.user.oshimen_id);
                Assert.Equal("BSecond", oshimen.Profile.MemberName.ToString());
                // Changed today: no other change until tomorrow.
                status.SelectMemberById(1);
                // Two frames give the presenter time to update the button after the selection.
                EngineLoop.RunFrames(2);
                Assert.False(decide.interactable);
            }
        }

        [Fact]
        public void ACancelledChangeKeepsTheFavourite()
        {
            using (new MenusWorld(AddSecondMember))
            {
                var status = Status();
                IMember oshimen = null;
                status.ObserveOshimen().Subscribe(m => oshimen = m);
                Exception failed = null;
                // A cancelled change ends the observable with an error instead of a value, so the
                // test waits on the error callback.
                status.ChangeOshimenAsync(Second).Subscribe(_ => { }, e => failed = e);
                Tap<ChangingConfirmationDialog>("buttonToCancel");
                Assert.True(EngineLoop.RunUntil(() => failed != null, 3600));

                Assert.IsType<ChangingCancelError>(failed);
                Assert.Equal(1, oshimen.MemberId);
                Assert.Equal(1, UserService.StoredData.user.oshimen_id);
                // Cancelling also closes the confirmation dialog, and no request reaches the
                // server.
                Assert.Null(UnityEngine.Object.FindObjectOfType<ChangingConfirmationDialog>());
            }
        }

        [Fact]
        public void TheFavouriteMembersListShowsEachMemberWithTheFavouritesMark()
        {
            using (new MenusWorld(AddSecondMember))
            {
                Core.CoreWorld.LoadCommonResources();
                // The screen's member pane as its scene holds it, its list making four nodes; the
                // members' thumbnails from the common bundle, as the screen makes them.
                var pane = new Puzzle.SceneBuilder().Build<MemberSelectPane>();
                pane.GetComponentInChildren<ScrollList>(true).instantateNodeCount = 4;
                pane.UseMemberThumbnailCreator(new MemberThumbnailCreator(new PrefabLoader().AddTo(pane),
                    new MemberThumbnailTextureLoader(new OrderedTextureLoader(TextureLoader.AsInterface())).AddTo(pane), new MemberMasterRepository()));
                new MemberSelectorPresenter(pane, Status()).AddTo(pane);

                MemberThumbnail[] shown = null;
                // The list makes four nodes, but only two members are owned, so this waits until
                // exactly two thumbnails are active.
                Assert.True(EngineLoop.RunUntil(() => (shown = pane.GetComponentsInChildren<MemberThumbnail>()).Length == 2, 300));
                // The thumbnails follow the member order: member 1, the favourite, carries the
                // mark and the second member does not.
                Assert.Equal(new[] { true, false }, shown.Select(t => t.transform.Find("oshi").GetComponent<Image>().enabled));
            }
        }

        [Fact]
        public void TheFirstFavouriteIsChosenAmongTheMastersMembers()
        {
            using (new MenusWorld(AddSecondMember))
            {
                // The first choice's screen offers every member of the master, in its own adapter.
                var adapter = typeof(FirstOshiselectRoot).GetNestedType("Member", BindingFlags.NonPublic);
                // The adapter is a private nested type. Activator builds one per master row
                // through its constructor taking that row.
                var members = new MasterMemberRepository().GetAll().Select(m => (IMember)Activator.CreateInstance(adapter, m));
                var status = new Assets.Scripts.Application.Menu.FirstOshiselect.OshimenEditingStatus(new Assets.Scripts.Application.Menu.FirstOshiselect.ChangingService(), members);
                // The selection starts at member 1, yet no favourite has been emitted, as the next
                // lines check.
                Assert.Equal(1, status.GetSelectedMemberId());
                IMember oshimen = null;
                status.ObserveOshimen().Subscribe(m => oshimen = m);
                Assert.Null(oshimen);

                status.SelectMemberById(Second);
                var done = false;
                // The first-run change completes instead of emitting, so done is set in the
                // completion callback.
                status.ChangeOshimenAsync(status.GetSelectedMemberId()).Subscribe(_ => { }, () => done = true);
                Assert.True(EngineLoop.RunUntil(() => done, 3600));
                Assert.Equal(Second, oshimen.MemberId);
                Assert.Equal(Second, UserService.StoredData.user.oshimen_id);
            }
        }
    }
}

using System;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus2;
using UniRx;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus
{
    // The profile as its screen edits it: each text checked against the NG-word table, clipped to
    // its field's length and sent to the server, which sends the user back.
    public class ProfileTests
    {
        static Profile Profile()
        {
            var table = ScriptableObject.CreateInstance<NgWordTable>();
            // The table's only word, found within a longer text in the refused cases below.
            ScreenParts.Set(table, "words", new[] { "rude" });
            return new Profile(new TextVerifier(table));
        }

        /// <summary>
        /// Waits for completion or error, whichever comes first. It returns null when the edit
        /// completed.
        /// </summary>
        static Exception Run(IObservable<Unit> edit)
        {
            Exception error = null;
            var done = false;
            edit.Subscribe(_ => { }, e => error = e, () => done = true);
            Assert.True(EngineLoop.RunUntil(() => done || error != null, 900));
            return error;
        }

        [Fact]
        public void TheNamesAndCommentEditedAreClippedAndKept()
        {
            using (new MenusWorld())
            {
                var profile = Profile();
                // Clipped to the field's length: "Alexandra" (9) becomes "Alex" (4), and later
                // "Sparrowhawk" (11) becomes "Sparrowh" (8).
                Assert.Null(Run(profile.SetFullnameAsync(new Fullname("Alexandra", "Li"))));
                Assert.Null(Run(profile.SetNicknameAsync("Sparrowhawk")));
                Assert.Null(Run(profile.SetCommentAsync("Hello")));

                var user = UserService.User;
                Assert.Equal(new[] { "Alex", "Li", "Sparrowh", "Hello" }, new[] { user.firstname, user.lastname, user.nickname, user.comment });
                string shown = null;
                // The current nickname is emitted as soon as this subscribes, which is why it can
                // be checked on the next line.
                profile.ObserveNickname().Subscribe(x => shown = x);
                Assert.Equal("Sparrowh", shown);
            }
        }

        [Fact]
        public void AnNgWordIsRefusedAndNothingIsSent()
        {
            using (new MenusWorld())
            {
                var profile = Profile();
                // Checked before sending, so a refused edit leaves the user's data as it was.
                Assert.IsType<InvalidTextErrorException>(Run(profile.SetCommentAsync("so rude")));
                Assert.IsType<InvalidTextErrorException>(Run(profile.SetFullnameAsync(new Fullname("Ann", "rude"))));
                // Both fields stay empty, showing that neither refused text was sent.
                Assert.Equal("", UserService.User.comment);
                Assert.Equal("", UserService.User.lastname);
            }
        }
    }
}

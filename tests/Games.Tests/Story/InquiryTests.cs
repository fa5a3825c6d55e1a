using System;
using System.Linq;
using Assets.Scripts.Application.Inquiries;
using Assets.Scripts.Application.Mails;
using Assets.Scripts.Application.Menu.Profile;
using Xunit;

namespace Games.Tests.Story
{
    // An inquiry as the help screen composes it and hands it to the device's mailer: the player's
    // text, then the player's details between two rules, to the support address.
    public class InquiryTests
    {
        [Fact]
        public void AnInquiryCarriesThePlayersDetailsBetweenTwoRules()
        {
            IInquirySender sender = new InquirySender(new Mailer(), "support@example.org", "42", "guid-7", new Fullname("Hanako", "Yamada"), "Hana", "1.2.3");

            sender.Execute("Cannot sign in", "It stops at the title.");

            var url = UnityEngine.Application.OpenedURLs.Last();
            Assert.StartsWith("mailto:support@example.org?subject=Cannot%20sign%20in&body=", url);
            var body = Uri.UnescapeDataString(url.Substring(url.IndexOf("&body=") + "&body=".Length));
            var rule = new string('-', 40);
            Assert.StartsWith("It stops at the title.\n" + rule + "\n", body);
            Assert.EndsWith("\n" + rule, body);
            Assert.Contains("\n: Hana\nuid: 42\nguid: guid-7\n: 1.2.3\n", body);
        }
    }
}

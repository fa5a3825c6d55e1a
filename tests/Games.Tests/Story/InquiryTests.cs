using Assets.Scripts.Application.Inquiries;
using Assets.Scripts.Application.Mails;
using Assets.Scripts.Application.Menu.Profile;
using Xunit;

namespace Games.Tests.Story
{
    // An inquiry as the help screen composes it: the player's text, then the player's details
    // between two rules, to the support address.
    public class InquiryTests
    {
        class Mailbox : IMailer
        {
            public string Address, Subject, Body;

            public void Execute(string mailAddress, string subject, string body)
            {
                Address = mailAddress;
                Subject = subject;
                Body = body;
            }
        }

        [Fact]
        public void AnInquiryCarriesThePlayersDetailsBetweenTwoRules()
        {
            var mailbox = new Mailbox();
            IInquirySender sender = new InquirySender(mailbox, "support@example.org", "42", "guid-7", new Fullname("Hanako", "Yamada"), "Hana", "1.2.3");

            sender.Execute("Cannot sign in", "It stops at the title.");

            var rule = new string('-', 40);
            Assert.Equal("support@example.org", mailbox.Address);
            Assert.Equal("Cannot sign in", mailbox.Subject);
            Assert.StartsWith("It stops at the title.\n" + rule + "\n", mailbox.Body);
            Assert.EndsWith("\n" + rule, mailbox.Body);
            Assert.Contains("\n: Hana\nuid: 42\nguid: guid-7\n: 1.2.3\n", mailbox.Body);
        }
    }
}

/*
 * Sends inquiry mail to one fixed address through the given mailer. The constructor checks its
 * strings, then builds a list of label and value pairs with the user's full name, nickname, user
 * ID, GUID and application version; Execute appends that list below the caller's body for every
 * message sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Mails;
using Assets.Scripts.Application.Menu.Profile;
using I2.Loc;
using UniRx;

namespace Assets.Scripts.Application.Inquiries
{
    public class InquirySender : IInquirySender
    {
        private readonly IMailer mailer;
        private readonly string targetMailAddress;

        /// <summary>
        /// Filled once in the constructor in this order; labels come from the localization table,
        /// except uid and guid, which stay fixed.
        /// </summary>
        private readonly IList<Tuple<string, string>> additinalInfo = new List<Tuple<string, string>>();

        public InquirySender(
            IMailer mailer,
            string targetMailAddress,
            string userId,
            string guid,
            Fullname userName,
            string nickname,
            string applicationVersion
        )
        {
            if (mailer == null)
            {
                throw new ArgumentNullException("mailer");
            }
            if (targetMailAddress == null)
            {
                throw new ArgumentNullException("targetMailAddress");
            }
            if (userId == null)
            {
                throw new ArgumentNullException("userId");
            }
            if (guid == null)
            {
                throw new ArgumentNullException("guid");
            }
            if (nickname == null)
            {
                throw new ArgumentNullException("nickname");
            }
            if (applicationVersion == null)
            {
                throw new ArgumentNullException("applicationVersion");
            }

            this.mailer = mailer;
            this.targetMailAddress = targetMailAddress;

            // The full name goes through the localized pattern with the last name as argument 0
            // and the first name as argument 1.
            additinalInfo.Add(Tuple.Create(GetTextByLabel("Menu/LabelUserName"), string.Format(GetTextByLabel("UICommon/LabelMemberFullName"), userName.LastName, userName.FirstName)));
            additinalInfo.Add(Tuple.Create(GetTextByLabel("Menu/LabelNickname"), nickname));
            additinalInfo.Add(Tuple.Create("uid", userId));
            additinalInfo.Add(Tuple.Create("guid", guid));
            additinalInfo.Add(Tuple.Create(GetTextByLabel("LabelApplicationVersion"), applicationVersion));
        }

        public void Execute(string title, string body)
        {
            if (title == null)
            {
                throw new ArgumentNullException("title");
            }
            if (body == null)
            {
                throw new ArgumentNullException("body");
            }

            mailer.Execute(
                targetMailAddress,
                title,
                MakeBody(body, additinalInfo)
            );
        }

        private static string MakeBody(string body, IEnumerable<Tuple<string, string>> additinalInfo)
        {
            if (body == null)
            {
                throw new ArgumentNullException("body");
            }
            if (additinalInfo == null)
            {
                throw new ArgumentNullException("additinalInfo");
            }

            // Puts the body first, then a line of 40 dashes, one "label: value" line per entry,
            // and another dash line; body Hi with the single entry (uid, 42) gives Hi, the dashes,
            // uid: 42 and the dashes, each on its own line.
            return string.Format(
                "{0}\n{2}\n{1}\n{2}",
                body,
                string.Join("\n", additinalInfo.Select(x => x.Item1 + ": " + x.Item2).ToArray()),
                new string('-', 40)
            );
        }
        
        private static string GetTextByLabel(string label)
        {
            string result;
            // An unknown term and a null translation both give an empty string, which leaves that
            // info line as just ": " and the value.
            return LocalizationManager.TryGetTermTranslation(label, out result)
                ? (result ?? string.Empty)
                : string.Empty;
        }
    }
}

/*
 * Opens the platform's mail handler with a prefilled message by handing a mailto URL to
 * Application.OpenURL; a null argument throws ArgumentNullException.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Application.Mails
{
    /// <summary>メーラです。</summary>
    public class Mailer : IMailer
    {
        /// <summary>メール処理を実行します。</summary>
        public void Execute(string mailAddress, string subject, string body)
        {
            if (mailAddress == null) {
                throw new ArgumentNullException("mailAddress");
            }

            if (subject == null) {
                throw new ArgumentNullException("subject");
            }

            if (body == null) {
                throw new ArgumentNullException("body");
            }

            // Subject and body are percent-escaped but the address is inserted as given. Example:
            // the subject "a b&c" becomes "a%20b%26c", so its ampersand cannot start a new query
            // field.
            var url = string.Format("mailto:{0}?subject={1}&body={2}",
                mailAddress,
                Uri.EscapeDataString(subject),
                Uri.EscapeDataString(body));
            UnityEngine.Application.OpenURL(url);
        }
    }
}

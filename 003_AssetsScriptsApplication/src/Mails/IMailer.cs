/*
 * Abstracts sending mail from a destination address, a subject and body text.
 */
namespace Assets.Scripts.Application.Mails
{
    public interface IMailer
    {
        void Execute(string mailAddress, string subject, string body);
    }
}

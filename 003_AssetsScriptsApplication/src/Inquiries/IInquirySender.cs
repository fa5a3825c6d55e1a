/*
 * Abstracts sending an inquiry made of a title string and a body string.
 */
namespace Assets.Scripts.Application.Inquiries
{
	public interface IInquirySender
	{
		void Execute(string title, string body);
	}
}

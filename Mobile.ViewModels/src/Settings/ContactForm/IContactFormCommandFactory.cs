/*
 * Creates a new contact form command for each call.
 */
namespace Mobile.ViewModels.Settings.ContactForm
{
	public interface IContactFormCommandFactory
	{
		IContactFormCommand Create();
	}
}

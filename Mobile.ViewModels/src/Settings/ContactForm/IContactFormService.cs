/*
 * Sends an email and a description, returning a Result, and opens the privacy policy.
 */
using Core.Tools.Tasks;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Settings.ContactForm
{
	public interface IContactFormService
	{
		Task<Result> SendAsync(string email, string description);
		void OpenPrivacyPolicy();
	}
}

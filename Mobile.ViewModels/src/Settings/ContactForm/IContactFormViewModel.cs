/*
 * Contact form fields, namely email, comment and consent flag, with commands to send and to open
 * the privacy policy.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Settings.ContactForm
{
	public interface IContactFormViewModel
	{
		string Email { get; set; }
		string Comment { get; set; }
		bool Consent { get; set; }
		
		IMobileCommand SendCommand { get; }
		IMobileCommand OpenPrivacyPolicyCommand { get; }
	}
}

using System;
using Mobile.Domain.CId;
using Mobile.ViewModels.Services.Deeplink;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// An app deep link that carries the logged-in user's nickname as the inviter ("u", the key
	/// the IB parameters detector reads from incoming links).
	/// </summary>
	public class ShareDeeplinkCreator : IShareDeeplinkCreator
	{
		private const string InviterParameterKey = "u";

		private readonly ICIdLoginService _cIdLoginService;
		private readonly IDeeplinkCreator _deeplinkCreator;

		public ShareDeeplinkCreator(IDeeplinkCreator deeplinkCreator, ICIdLoginService cIdLoginService)
		{
			_deeplinkCreator = deeplinkCreator;
			_cIdLoginService = cIdLoginService;
		}

		public string CreateAbsoluteWithInviter(string relative = "")
		{
			var link = _deeplinkCreator.CreateAbsolute(relative);
			var nickname = _cIdLoginService.UserProfile?.Nickname;
			if (string.IsNullOrEmpty(nickname))
			{
				return link;
			}

			var separator = link.Contains("?") ? "&" : "?";
			return $"{link}{separator}{InviterParameterKey}={Uri.EscapeDataString(nickname)}";
		}
	}
}

/*
 * An ArgumentException whose message is the rejected link itself.
 */
using System;

namespace Mobile.Domain.DeepLinks
{
	public class InvalidDeepLinkException : ArgumentException
	{
		public InvalidDeepLinkException(string link) : base(link)
		{
		}
	}
}

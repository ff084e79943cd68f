/*
 * Fills an Elronex URL template with a one-time token, producing the final URL string.
 */
namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlsFormatter
	{
		string Format(string elronexUrlTemplate, string oneTimeToken);
	}
}

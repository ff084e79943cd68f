/*
 * Builds a URL string from a path plus a dictionary of name-value parameters.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.FundsManagement
{
	public interface IUrlLinkWithParametersBuilder
	{
		string Build(string path, Dictionary<string, string> parameters);
	}
}

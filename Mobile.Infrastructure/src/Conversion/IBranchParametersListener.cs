/*
 * Callback that receives Branch parameters as a string-keyed dictionary of objects.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Conversion
{
	public interface IBranchParametersListener
	{
		void OnBranchParametersReceived(IDictionary<string, object> data);
	}
}

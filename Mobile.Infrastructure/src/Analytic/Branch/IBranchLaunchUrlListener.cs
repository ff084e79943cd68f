/*
 * String value source that also accepts an error message or a dictionary of received parameters.
 */
using Mobile.Domain.ValueSources;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.Branch
{
    public interface IBranchLaunchUrlListener : IValueSource<string>
    {
        void OnBranchError(string error);

        void OnBranchParametersReceived(IDictionary<string, object> data);
    }
}

/*
 * Read-only parameter values that can also be replaced from a new name-to-value dictionary.
 */
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.Parameters
{
    public interface IUIThreadParameterValues : IUIThreadReadOnlyParameterValues
    {
        void Update(IReadOnlyDictionary<string, object> values);
    }
}

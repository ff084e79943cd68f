/*
 * Parameter values by name as the UI thread reads them, with an Updated event for change notice.
 */
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.Parameters
{
    public interface IUIThreadReadOnlyParameterValues
    {
        IReadOnlyDictionary<string, object> Values { get; }

        event Action Updated;
    }
}

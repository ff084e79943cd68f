/*
 * Holds the current indicator parameter values, starting as an empty dictionary. `Update` replaces
 * the whole dictionary on the UI thread and then raises `Updated`.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

namespace Mobile.AlgoModel.Indicators.Parameters
{
    public class ParameterValues : IUIThreadParameterValues
    {
        public IReadOnlyDictionary<string, object> Values { get; private set; } = new Dictionary<string, object>();

        public event Action Updated;

        public void Update(IReadOnlyDictionary<string, object> values)
        {
            ThreadAssert.IsUI();

            // The caller's dictionary is stored as given.
            Values = values;
            Updated.Raise();
        }
    }
}

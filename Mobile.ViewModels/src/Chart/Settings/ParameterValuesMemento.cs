/*
 * Wraps an indicator's parameter values keyed by parameter name, starting empty.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Chart.Settings
{
    public class ParameterValuesMemento
    {
        public Dictionary<string, ParameterValueMemento> Values { get; set; } = new Dictionary<string, ParameterValueMemento>();
    }
}

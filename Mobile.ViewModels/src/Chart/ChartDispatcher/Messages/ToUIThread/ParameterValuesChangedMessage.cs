/*
 * UI-thread message with an instance id and a name-keyed map of parameter values, held by
 * reference.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record ParameterValuesChangedMessage(string InstanceId, Dictionary<string, object> Values) : IToUIThreadMessage;
}

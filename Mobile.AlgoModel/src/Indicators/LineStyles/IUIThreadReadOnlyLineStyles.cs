using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    /// <summary>
    /// The lines of an indicator on the UI thread, in metadata order.
    /// </summary>
    public interface IUIThreadReadOnlyLineStyles : IEnumerable<UIThreadLine>
    {
    }
}

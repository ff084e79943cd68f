/*
 * Read-only UI-thread line styles that can also be updated from a list of line styles.
 */
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    public interface IUIThreadLineStyles : IUIThreadReadOnlyLineStyles
    {
        void Update(IReadOnlyList<IIndicatorLineStyle> lineStyles);
    }
}

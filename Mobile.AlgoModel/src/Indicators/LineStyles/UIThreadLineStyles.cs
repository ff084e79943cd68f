/*
 * Holds the UI-thread line objects of an indicator, created from line styles and refreshed by
 * later Update calls. Enumeration returns the lines in the order in which each type first
 * appeared.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    /// <summary>
    /// Keeps one UIThreadLine per line type; an update changes the parameters of the lines in place.
    /// </summary>
    public class UIThreadLineStyles : IUIThreadLineStyles
    {
        private readonly List<UIThreadLine> _lines = new List<UIThreadLine>();

        public UIThreadLineStyles(IReadOnlyList<IIndicatorLineStyle> lineStyles)
        {
            Update(lineStyles);
        }

        public void Update(IReadOnlyList<IIndicatorLineStyle> lineStyles)
        {
            foreach (var lineStyle in lineStyles)
            {
                // Lines are matched by Metadata.Type. A style whose type is already present, even
                // twice in the same list, updates that line instead of adding one. Types missing
                // from a later list keep their existing line.
                var line = _lines.FirstOrDefault(l => l.Type == lineStyle.Metadata.Type);
                if (line == null)
                    _lines.Add(new UIThreadLine(lineStyle.Metadata.Type, lineStyle.ToLineParameters(), lineStyle.Metadata.PlotType));
                else
                    line.Update(lineStyle.ToLineParameters());
            }
        }

        public IEnumerator<UIThreadLine> GetEnumerator() => _lines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

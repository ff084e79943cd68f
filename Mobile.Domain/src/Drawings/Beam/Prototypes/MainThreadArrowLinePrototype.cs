/*
 * An arrow-line prototype built from a symbol name, instance id, magnet type and default colour,
 * width and dash, with no drawing JSON behind it. It adds only the DrawingType.ArrowLine tag to
 * MainThreadBeamPrototypeBase.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadArrowLinePrototype : MainThreadBeamPrototypeBase, IMainThreadArrowLine
    {
        public MainThreadArrowLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
            : base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
        {
        }

        public override DrawingType DrawingType
        {
            get { return DrawingType.ArrowLine;  }
        }
    }
}

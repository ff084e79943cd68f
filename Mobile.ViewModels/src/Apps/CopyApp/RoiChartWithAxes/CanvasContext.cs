/*
 * Holds the chart's current Y and date-time transformations. It raises Updated whenever either one
 * is replaced by a different instance.
 */
using Mobile.ViewModels.Chart;
using System;
using Core.Tools.Extensions;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public class CanvasContext : ICanvasContext
    {
        IRoiDateTimeTransformation _dateTimeTransformation;
        IYTransformation _yTransformation;


        #region ICanvasContext Members

        public IYTransformation YTransformation
        {
            get { return _yTransformation; }
            set
            {
                // The check compares references, so assigning the same object does nothing, while
                // an equal but new instance still raises Updated.
                if (ReferenceEquals(_yTransformation, value)) return;
                _yTransformation = value;
                Updated.Raise();
            }
        }

        
        public IRoiDateTimeTransformation DateTimeTransformation
        {
            get { return _dateTimeTransformation; }
            set
            {
                if (ReferenceEquals(_dateTimeTransformation, value)) return;
                _dateTimeTransformation = value;
                Updated.Raise();
            }
        }

        
        /// <summary>
        /// One event serves both properties, so a listener must re-read both transformations.
        /// </summary>
        public event Action Updated;

        #endregion
    }
}

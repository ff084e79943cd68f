/*
 * Holds the type and plot type of a line, which never change, and its current parameters, which
 * can change. Update replaces the parameters and then notifies listeners.
 */
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Chart;
using System;

namespace Mobile.AlgoModel
{
    public class UIThreadLine : IUIThreadLine, ILineTypeHolder
    {
        #region Constructor

        public UIThreadLine(string type, LineParameters lineParameters, PlotType plotType)
        {
            Type = type;
            LineParameters = lineParameters;
            PlotType = plotType;
        }

        #endregion

        #region Properties

        public PlotType PlotType { get; }
        public LineParameters LineParameters { get; private set; }
        public string Type { get; }

        #endregion

        #region Events

        public event Action Updated;

        #endregion

        #region Public Methods

        /// <summary>
        /// The parameters are assigned before Updated is raised, so handlers read the new values
        /// through LineParameters.
        /// </summary>
        public void Update(LineParameters lineParameters)
        {
            LineParameters = lineParameters;
            Updated.Raise();
        }

        #endregion
    }
}

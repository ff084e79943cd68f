/*
 * Returns two chart spacing values from the application's dimension resources. Android's
 * GetDimension converts each value into pixels for the current display on every read.
 */
using Android.Content.Res;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class Dimensions : IDimensions
    {
        #region Fields

        private readonly Resources _resources;

        #endregion

        #region Constructors

        public Dimensions()
        {
            _resources = ApplicationContext.Instance.Resources;
        }

        #endregion

        #region IDimensions

        public double IndicatorPanelVerticalPadding => _resources.GetDimension(Resource.Dimension.IndicatorPanelVerticalPadding);
        public double VerticalGridStep => _resources.GetDimension(Resource.Dimension.VerticalGridStep);

        #endregion
    }
}

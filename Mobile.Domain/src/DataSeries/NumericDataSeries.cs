namespace Mobile.Domain.DataSeries
{
    public class NumericDataSeries : WritableDataSeries<double>
    {
        /// <summary>A bar with no value, which the magnetic strategies skip.</summary>
        protected override double Missing => double.NaN;
    }
}

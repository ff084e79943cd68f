namespace Mobile.Domain.DataSeries
{
    public class NumericDataSeries : WritableDataSeries<double>
    {
    }
}

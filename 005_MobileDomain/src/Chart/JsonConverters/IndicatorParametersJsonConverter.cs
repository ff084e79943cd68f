using System;

namespace Mobile.Domain.Chart.JsonConverters
{
    public class IndicatorParametersJsonConverter
    {
    }
}

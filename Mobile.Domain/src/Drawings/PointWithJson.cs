/*
 * An IPoint view over a DrawingPointJson that reads and writes straight through to it, so edits
 * change the JSON object itself. Price is kept in the JSON as a nullable decimal and converted to
 * and from double.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings
{
    public class PointWithJson : IPoint
    {
        private readonly DrawingPointJson _json;

        public PointWithJson(DrawingPointJson json)
        {
            _json = json;
        }

        public double? Price
        {
            get => _json.Price.ToNullableDouble();
            set
            {
                // The value is converted to decimal first, so the comparison uses the JSON's own
                // type and unchanged values are not written.
                var priceValue = value.ToNullableDecimal();
                if (_json.Price == priceValue)
                {
                    return;
                }

                _json.Price = priceValue;
            }
        }

        public DateTime? DateTime
        {
            get => _json.Date;
            set
            {
                var date = _json.Date;
                if (date == value)
                {
                    return;
                }

                _json.Date = value;
            }
        }
    }
}

/*
 * Serves as a value key that identifies a nested indicator wrapper by chart source, indicator CLR
 * type and parameter values. Equality compares the chart source with `Equals`, compares the type
 * by identity and compares the parameter dictionaries by content. The hash code mixes the same
 * three parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.MarketApi;

namespace Mobile.AlgoModel.Indicator
{
    public class SmallIndicatorWrapperKey
    {
        private readonly ISmallChartSource _chartSource;
        private readonly Type _clrIndicatorType;
        /// <summary>
        /// Stores the caller's dictionary itself. Changing it later changes this key's equality and
        /// hash.
        /// </summary>
        private readonly Dictionary<string, object> _parameterValues;

        public SmallIndicatorWrapperKey(ISmallChartSource chartSource, Type clrIndicatorType, Dictionary<string, object> parameterValues)
        {
            _chartSource = chartSource;
            _clrIndicatorType = clrIndicatorType;
            _parameterValues = parameterValues;
        }

        private bool Equals(SmallIndicatorWrapperKey other)
        {
            return Equals(_chartSource, other._chartSource) &&
                   _clrIndicatorType == other._clrIndicatorType &&
                   ParametersEquals(_parameterValues, other._parameterValues);
        }

        /// <summary>
        /// The count is checked first, so a one-way scan is enough. For example, {a:1, b:2} equals
        /// {b:2, a:1}, while {a:1} fails against {a:1, b:2} on count alone.
        /// </summary>
        private bool ParametersEquals(Dictionary<string, object> parameterValues, Dictionary<string, object> otherParameterValues)
        {
            if (parameterValues.Count != otherParameterValues.Count) {
                return false;
            }

            foreach (var keyValuePair in parameterValues) {
                if (!otherParameterValues.TryGetValue(keyValuePair.Key, out var otherValue)) {
                    return false;
                }

                // The static `Equals` also treats two null values as equal.
                if (!Equals(keyValuePair.Value, otherValue)) {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // Requires the exact same runtime type, so an instance of a derived type never
            // matches.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            return Equals((SmallIndicatorWrapperKey)obj);
        }

        public override int GetHashCode()
        {
            unchecked {
                // Each part is folded in by multiplying by 397 and XOR-ing, with null counting as
                // 0. `unchecked` lets the multiplication wrap on overflow.
                var hashCode = (_chartSource != null ? _chartSource.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_clrIndicatorType != null ? _clrIndicatorType.GetHashCode() : 0);
                foreach (var value in _parameterValues.Values) {
                    hashCode = (hashCode * 397) ^ (value != null ? value.GetHashCode() : 0);
                }

                return hashCode;
            }
        }
    }
}

/*
 * Holds one validation result: a list of general messages plus messages keyed by property name.
 * Equality and hashing both use one cached string, built by joining every general message and then
 * each property name followed by its message, so two results with the same text compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Validation
{
    public class Errors : IErrors
    {
        private readonly string[] _generalErrors;
        private readonly Dictionary<string, string> _propertyErrors;
        private string _aggregatedError;

        /// <summary>
        /// Built on first use and then kept; the constructor stores the array and dictionary by
        /// reference, so changing them afterwards would leave this text stale.
        /// </summary>
        private string AggregatedError => _aggregatedError ?? (_aggregatedError = CreateAggregatedError(this));

        public IEnumerable<string> GeneralErrors =>_generalErrors;

        public IEnumerable<KeyValuePair<string, string>> PropertyErrors=>_propertyErrors;

        public string this[string propertyName]
        {
            // A property with no entry gets string.Empty as the fallback value.
            get { return _propertyErrors.GetItemOrDefault(propertyName, string.Empty); }
        }

        public string[] GetAllErrors()
        {
            var propertyErrors = _propertyErrors.Values.ToArray();
            // General messages come first, then property messages in dictionary order.
            return GeneralErrors.Concat(propertyErrors).ToArray();
        }

        public bool HasAny { get;}

        public Errors(string[] generalErrors, Dictionary<string, string> propertyErrors)
        {
            _generalErrors = generalErrors;
            _propertyErrors = propertyErrors;
            // Only property messages count here, so a result holding general messages alone
            // reports false.
            HasAny = _propertyErrors.Count > 0;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return ((Errors) obj).AggregatedError == AggregatedError;
        }

        public override int GetHashCode()
        {
            return AggregatedError.GetHashCode();
        }

        public static Errors Empty()
        {
            return new Errors(new string[]{}, new Dictionary<string, string>());
        }

        private static string CreateAggregatedError(Errors errors)
        {
            // For general ["x"] and property {"Name": "bad"} this yields "xNamebad".
            var allMessages = 
                errors.GeneralErrors.Aggregate(String.Empty,
                    (current, generalError) => current + generalError) 
                + errors.PropertyErrors.Aggregate(String.Empty,
                    (current, propertyError) => current + (propertyError.Key + propertyError.Value));

            return allMessages;
        }
    }
}

/*
 * Decides whether text typed into a numeric field is an acceptable complete or partial number.
 * Validate first rejects any string that fails a regex whose allowed fraction length comes from
 * the parameters provider. It then accepts known partial inputs, or any value that parses as a
 * decimal within fixed bounds.
 */
using System;
using System.Text.RegularExpressions;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Controls.Input
{
    public class NumericValidator
    {
        private const string IntegerPattern = @"^-?\d*$";
        private const string EmptyOrMinusPattern = "^-?$";
        /// <summary>
        /// The braces are doubled for String.Format, so a limit of 2 yields ^-?\d*\.?\d{0,2}$,
        /// which accepts "1.25" and "." but rejects "1.255".
        /// </summary>
        private const string FractionalPattern = @"^-?\d*\.?\d{{0,{0}}}$";
        
        private readonly INumericValidatorParametersProvider _parametersProvider;
        private int _cachedMaxDigitsAfterDot;
        private Regex _cachedNullableNumericRegex;

        public NumericValidator(INumericValidatorParametersProvider parametersProvider)
        {
            _parametersProvider = parametersProvider;
        }

        private static Regex CreateNullableNumericRegex(int maxDigitsAfterDot)
        {
            return new Regex(
                maxDigitsAfterDot == 0 
                    ? IntegerPattern 
                    : EmptyOrMinusPattern + '|' + String.Format(FractionalPattern, maxDigitsAfterDot));
        }
        
        public bool Validate(string stringValue)
        {
            if (stringValue == null)
            {
                return true;
            }

            var valueIsNumeric = decimal.TryParse(stringValue, out var decimalValue)
                && -92233720368 <= decimalValue && decimalValue <= 92233720368;

            if (!GetOrCreateRegex().IsMatch(stringValue))
            {
                return false;
            }

            // "99999999999" passes the regex but exceeds the upper bound, so it fails. With a
            // nonzero limit, "-." passes the regex and TryParse rejects it, so it is accepted here
            // only as a listed partial entry.
            return stringValue.IsNullOrEmpty() || stringValue == "-" || stringValue == "." || stringValue == "-." || valueIsNumeric;
        }

        private Regex GetOrCreateRegex()
        {
            var maxDigitsAfterDot = _parametersProvider.MaxDigitsAfterDot;
            // The null check forces the first build, because the cached count starts at 0 and
            // would otherwise match a provider limit of 0.
            if (_cachedMaxDigitsAfterDot == maxDigitsAfterDot && _cachedNullableNumericRegex != null)
            {
                return _cachedNullableNumericRegex;
            }

            _cachedMaxDigitsAfterDot = maxDigitsAfterDot;
            _cachedNullableNumericRegex = CreateNullableNumericRegex(_cachedMaxDigitsAfterDot);
            return _cachedNullableNumericRegex;
        }
    }
}

/*
 * Takes a snapshot of an adapter's current messages as an IErrors. It asks the adapter for the
 * error of each property it validates and keeps only those that are non-empty. Because the result
 * is a new snapshot, later changes need another call.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    public static class ValidationAdapterExtensions
    {
        /// <summary>
        /// Collects the message the adapter currently shows for each validated property.
        /// </summary>
        public static IErrors GetErrors(this IValidationAdapter validationAdapter)
        {
            var propertyErrors = new Dictionary<string, string>();
            foreach (var propertyName in validationAdapter.GetPropertiesIncludedInValidation())
            {
                var error = validationAdapter.GetError(propertyName);
                // A null or empty message means the property is valid and gets no entry; if a name
                // repeats, its last error wins.
                if (!string.IsNullOrEmpty(error))
                {
                    propertyErrors[propertyName] = error;
                }
            }
            return new Errors(new string[0], propertyErrors);
        }
    }
}

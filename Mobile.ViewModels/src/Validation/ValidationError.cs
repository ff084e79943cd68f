/*
 * Pairs a property name with one failure message; instances are immutable and are produced by a
 * validator's GetErrors.
 */
namespace Mobile.ViewModels.Validation
{
    public class ValidationError
    {
        public ValidationError(string propertyName, string errorMessage)
        {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
        }

        public string PropertyName { get; }

        public string ErrorMessage { get; }

        public override string ToString()
        {
            // Yields text such as "PropertyName: Email, ErrorMessage: Invalid".
            return $"{nameof(PropertyName)}: {PropertyName}, {nameof(ErrorMessage)}: {ErrorMessage}";
        }
    }
}

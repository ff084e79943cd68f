/*
 * Turns an exception into report text. The title joins two hashes of the exception: one from the
 * injected calculator and one from NumericHashService. It ends with the product name and version.
 * The short form carries only the first hash, prefixed with "#".
 */
using Core.Tools.Application.Exceptions;
using System; 
using Mobile.Domain.Application;
using Core.Tools.Implementation.Application.Exceptions;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class ExceptionSerializer : IExceptionSerializer
    {
        private readonly IHashCodeCalculator _mobileHashCodeCalculator;
        private readonly NumericHashService _numericHashService;
        private readonly string _productNameWithVersion;

        public ExceptionSerializer(IInstrumentationConfigurationService instrumentationConfigurationService, IHashCodeCalculator mobileHashCodeCalculator)
        {
            _mobileHashCodeCalculator = mobileHashCodeCalculator;
            // Read once here, so every title uses the product name and version current at
            // construction time.
            _productNameWithVersion = instrumentationConfigurationService.SimplifiedProductNameWithVersion;
            _numericHashService = NumericHashService.Create();
        }

        /// <summary>
        /// Создает строку-заголовок
        /// </summary>
        /// <param name="exception"> исходное Exception</param>
        /// <returns> строкой заголовка примера:
        /// Exception #B5026F6333 #947157348686746231 in {название продукта с версией}:
        /// </returns>
        public string ComposeTitle(Exception exception)
        {
            string hashCode = _mobileHashCodeCalculator.CalculateHashCode(exception);
            string hashCodeNumeric = _numericHashService.CalculateHashCode(exception);
            // Produces "Exception #<hash> #<numeric hash> in <product name with version>:".
            return $"Exception #{hashCode} #{hashCodeNumeric} in {_productNameWithVersion}:";
        }

        /// <summary>
        /// Создает строку-заголовок 
        /// </summary>
        /// <param name="exception">исходное Exception</param>
        /// <returns>строка-заголовок примера: #B5026F6333</returns>
        public string ComposeHashCode(Exception exception)
        {
            string hashCode = _mobileHashCodeCalculator.CalculateHashCode(exception);
            return $"#{hashCode}";
        }
    }
}

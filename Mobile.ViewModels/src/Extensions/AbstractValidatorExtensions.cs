/*
 * Turns validation suspension into a scope: validation is suspended at once, and disposing the
 * returned object resumes it, so a using block brackets the quiet period.
 */
namespace Mobile.ViewModels.Extensions
{
    using System;
    using Core.Tools.Disposables;
    using Mobile.ViewModels.Validation;

    public static class AbstractValidatorExtensions
    {
        public static IDisposable CreateValidationSuppressionScope(this IAbstractValidator abstractValidator)
        {
            abstractValidator.SuspendValidation();

            var result = new DisposableObject();
            result.WhenDisposed(abstractValidator.ResumeValidation);

            return result;
        }
    }
}

/*
 * Checks a comment string against a limit and exposes an error message, which may be null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface 
        IStringLimitValidator
    {
        [CanBeNull] 
        string ErrorMessage { get; }
        bool HasError(string viewmodelComment);
    }
}

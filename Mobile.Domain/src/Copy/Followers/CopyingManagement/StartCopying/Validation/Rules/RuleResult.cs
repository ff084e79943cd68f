/*
 * The outcome of one rule check; in the validator, only Error blocks copying.
 */
namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public enum RuleResult
    {
        Success,
        Warning,
        Error,
    }
}

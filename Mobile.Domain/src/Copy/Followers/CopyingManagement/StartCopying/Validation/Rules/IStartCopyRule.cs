namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>One condition checked before copying starts, with its current outcome.</summary>
    public interface IStartCopyRule
    {
        StartCopyRuleKind RuleKind { get; }

        RuleResult Result { get; }
    }
}

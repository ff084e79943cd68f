namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public class StartCopyingRulesFactory : IStartCopyingRulesFactory
    {
    }
}

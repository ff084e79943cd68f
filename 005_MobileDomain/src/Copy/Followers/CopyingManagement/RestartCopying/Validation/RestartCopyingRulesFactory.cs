namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public class RestartCopyingRulesFactory : IRestartCopyingRulesFactory
    {
    }
}

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// A row of the copy account selector: a broker account or a parent account.
    /// </summary>
    public interface IAccountSelectorItem
    {
    }
}

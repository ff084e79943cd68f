namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Disposable nullable boolean source telling whether the current account is shared with the
    /// user.
    /// </summary>
    public interface ICurrentAccountIsSharedWithMeValueSource : Mobile.Domain.ValueSources.IValueSource<bool?>, System.IDisposable
    {
    }
}

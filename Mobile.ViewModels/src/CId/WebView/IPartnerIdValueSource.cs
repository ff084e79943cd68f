/*
 * String value source contract with no members beyond IValueSource of string.
 */
namespace Mobile.ViewModels.CId.WebView
{
    public interface IPartnerIdValueSource : Mobile.Domain.ValueSources.IValueSource<string>
    {
    }
}

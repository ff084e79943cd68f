/*
 * Creates a hyperlink view model from a title and a URL.
 */
namespace Mobile.ViewModels.Controls.Hyperlink
{
    public interface IHyperlinkViewModelFactory
    {
        IHyperlinkViewModel Create(string title, string url);
    }
}

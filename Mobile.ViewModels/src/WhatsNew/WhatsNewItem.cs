/*
 * One entry shown on the What's New page: its text and icon.
 */
namespace Mobile.ViewModels.WhatsNew
{
    public record WhatsNewItem(string Title, string Description, WhatsNewIconType IconType);
}

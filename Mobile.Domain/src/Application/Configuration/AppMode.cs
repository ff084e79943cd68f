/*
 * Two layouts, Phone (0) and TabletOrDesktop (1); every other name is an alias for one of them.
 */
namespace Mobile.Domain.Application.Configuration
{
    public enum AppMode
    {
        Phone, TabletOrDesktop,
        Tablet = TabletOrDesktop,
        Desktop = TabletOrDesktop,
        Basic = Phone,
        TradeOne = TabletOrDesktop
    }
}

/*
 * Contract for turning a calendar news message into an economic event.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.EconomicCalendar;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface INewsTranslator
    {
        IEconomicEventInfo ToDomain(ProtoCIDNews proto);
    }
}

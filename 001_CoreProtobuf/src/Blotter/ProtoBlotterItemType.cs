using ProtoBuf;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    public enum ProtoBlotterItemType
    {
        Deposit = 1,
        PAYMENT_WITHDRAWAL = 2,
        AccountCreated = 3,
        TypeUserLogin = 4,
        EconomicCalendarItem = 5,
        AutochartistItem = 6,
        TypeCidTargetName = 7,
    }
}

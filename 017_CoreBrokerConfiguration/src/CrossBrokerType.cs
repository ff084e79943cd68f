namespace Core.BrokerConfiguration
{
    /// <summary>
    /// How a build works with brokers other than its own.
    /// </summary>
    public enum CrossBrokerType
    {
        None,
        All,
        Big,
        BigCrossBroker,
        Boomerang,
        Broker,
        Copy,
        Default,
        Fx,
        Legacy,
        MT4,
        Mobile,
        No,
        NoCross,
        OnePassword,
        OnlyLinkedBrokersGroup,
        SingleBroker,
        SmallCrossBroker,
        StandAlone,
        Xb,
        garbevex,
        jalsaza
    }
}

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
        SmallCrossBroker,
        StandAlone,
        Xb,
        garbevex,
        jalsaza,
        /// <summary>A build of one broker, as None is read (the broker availability check takes None for a single-broker build).</summary>
        SingleBroker = None
    }
}

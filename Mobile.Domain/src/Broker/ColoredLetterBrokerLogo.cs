namespace Mobile.Domain.Broker
{
    /// <summary>
    /// The logo shown for a broker without a picture: its first letters on a colour of its own.
    /// </summary>
    public sealed record ColoredLetterBrokerLogo(BrokerLogoColor Color, string Letters) : IBrokerLogo;
}

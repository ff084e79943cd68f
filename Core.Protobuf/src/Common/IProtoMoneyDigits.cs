namespace Core.Protobuf.Common
{
    /// <summary>
    /// A message whose money fields are integers scaled by 10^MoneyDigits.
    /// </summary>
    public interface IProtoMoneyDigits
    {
        uint MoneyDigits { get; }
    }
}

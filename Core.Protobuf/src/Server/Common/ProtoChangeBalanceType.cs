/*
 * Protobuf enum of balance change kinds, DepositWithdral and DepositReward, numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoChangeBalanceType
    {
        DepositWithdral = 1,
        DepositReward = 2,
    }
}

/*
 * Five answers from 1: not specified, positive, negative, then Yes and No as separate values.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroCommonAnswers
    {
        ProtoCidctidAnswersNotSpecified = 1,
        ProtoCidctidAnswersPositive = 2,
        ProtoCidctidAnswersNegative = 3,
        Yes = 4,
        No = 5,
    }
}

/*
 * Lists the protobuf-net answer choices for how often trades were made, with wire numbers 1 to 5.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroKycAmountOfTradesQuestion
    {
        /// <summary>
        /// Values start at 1, so the C# default of zero matches no named member.
        /// </summary>
        ProtoCidctidKycAmountOfTradesQuestionNotSpecified = 1,
        ProtoCidctidKycAmountOfTradesQuestionMoreThan40Times = 2,
        ProtoCidctidKycAmountOfTradesQuestionFrom20To30Times = 3,
        ProtoCidctidKycAmountOfTradesQuestionUpTo20Times = 4,
        ProtoCidctidKycAmountOfTradesQuestionNever = 5,
    }
}

/*
 * Two picture-size choices, sent as protobuf enum values 1 and 2.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLPictureSize
    {
        BIG = 1,
        PictureM = 2,
    }
}

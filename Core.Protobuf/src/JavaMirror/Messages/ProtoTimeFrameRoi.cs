/*
 * Protobuf enum of ROI time frames; wire values run 1 to 7, with Day last at 7.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoTimeFrameRoi
    {
        Week = 1,
        Month = 2,
        ThreeMonth = 3,
        HalfYear = 4,
        Year = 5,
        AllLife = 6,
        Day = 7,
    }
}

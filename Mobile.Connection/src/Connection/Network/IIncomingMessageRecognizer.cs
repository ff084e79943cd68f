using System.IO;

namespace Mobile.Connection.Connection.Network
{
    /// <summary>
    /// Tells whether the bytes of <paramref name="stream"/> from start to end begin with a whole frame.
    /// </summary>
    public interface IIncomingMessageRecognizer
    {
        bool TryReadMessage(MemoryStream stream, int start, int end, out int messageLength);
    }
}

// Stand-in server (stubs/Server): one client socket after its upgrade handshake. Reads frames (varint length of the
// rest, varint type, then a ProtoMessage or the message itself), answers pings, drops heartbeats and hands every
// other request to the dispatcher; writes replies and events as ProtoMessage frames.
using System;
using System.IO;
using System.Net.Security;
using System.Threading;
using Core.Protobuf.Common;
using ProtoBuf;

namespace Server
{
    public enum ConnectionKind
    {
        Hub,
        Trading
    }

    public sealed class Connection
    {
        private const uint ProtoMessageType = (uint)ProtoCommonPayloadType.PROTO_MESSAGE;
        private const uint HeartbeatType = (uint)ProtoCommonPayloadType.PROTO_HEARTBEAT_EVENT;
        private static int _lastNumber;

        private readonly SslStream _stream;
        private readonly object _writeLock = new object();
        private readonly int _number = Interlocked.Increment(ref _lastNumber);

        internal Connection(SslStream stream, ConnectionKind kind)
        {
            _stream = stream;
            Kind = kind;
        }

        public ConnectionKind Kind { get; }

        /// <summary>The signed-in user of this connection, or null.</summary>
        public User User { get; set; }

        /// <summary>The trader account a trading connection is authorized for, or null.</summary>
        public TraderAccount Account { get; set; }

        public bool IsOpen { get; private set; } = true;

        public void Send(IHasPayloadType message, string clientMsgId = null)
        {
            byte[] payload;
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, message);
                payload = stream.ToArray();
            }
            var envelope = new ProtoMessage { PayloadType = message.PayloadType, Payload = payload, ClientMsgId = clientMsgId };
            byte[] body;
            using (var stream = new MemoryStream())
            {
                WriteVarint(stream, ProtoMessageType);
                Serializer.Serialize(stream, envelope);
                body = stream.ToArray();
            }
            using (var frame = new MemoryStream())
            {
                WriteVarint(frame, (uint)body.Length);
                frame.Write(body, 0, body.Length);
                try
                {
                    lock (_writeLock)
                    {
                        _stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
                        _stream.Flush();
                    }
                    Log.Line($"{this} -> {message.GetType().Name}" + (clientMsgId != null ? $" (id {clientMsgId})" : ""));
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    Close();
                }
            }
        }

        public void SendError(string clientMsgId, string errorCode, string description = null)
        {
            Send(new ProtoErrorRes { ErrorCode = errorCode, Description = description }, clientMsgId);
        }

        /// <summary>The signed-in user; when there is none, answers the request with an error and gives null.</summary>
        public User RequireUser(string clientMsgId)
        {
            if (User == null)
            {
                SendError(clientMsgId, "CH_PELLARO_NOT_AUTHENTICATED", "Sign in first");
            }
            return User;
        }

        public void Close()
        {
            IsOpen = false;
            _stream.Dispose();
        }

        public override string ToString() => $"{Kind}#{_number}" + (User != null ? $"[{User.Email}]" : "");

        /// <summary>Reads frames until the client goes away.</summary>
        internal void Run(Dispatcher dispatcher)
        {
            try
            {
                while (IsOpen)
                {
                    var length = ReadVarint(_stream, true);
                    if (length < 0)
                    {
                        break;
                    }
                    var frame = new byte[length];
                    _stream.ReadExactly(frame, 0, frame.Length);
                    using (var body = new MemoryStream(frame))
                    {
                        var type = (uint)ReadVarint(body, false);
                        if (type == ProtoMessageType)
                        {
                            var message = Serializer.Deserialize<ProtoMessage>(body);
                            Handle(dispatcher, message.PayloadType, message.Payload, message.ClientMsgId);
                        }
                        else
                        {
                            Handle(dispatcher, type, body.ToArray()[(int)body.Position..], null);
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException)
            {
            }
            finally
            {
                IsOpen = false;
                _stream.Dispose();
            }
        }

        private void Handle(Dispatcher dispatcher, uint payloadType, byte[] payload, string clientMsgId)
        {
            if (payloadType == HeartbeatType)
            {
                return;
            }
            if (payloadType == (uint)Core.Protobuf.Server.Common.ProtoCSPayloadType.PROTO_PROXY_PING_REQ && !dispatcher.Serves(payloadType))
            {
                Send(new Core.Protobuf.Server.Common.ProtoProxyPingRes(), clientMsgId);
                return;
            }
            dispatcher.Dispatch(this, payloadType, payload, clientMsgId);
        }

        private static void WriteVarint(Stream stream, uint value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        /// <summary>-1 when the stream ends before the first byte (allowed only where endAllowed).</summary>
        private static int ReadVarint(Stream stream, bool endAllowed)
        {
            int value = 0;
            for (int shift = 0; ; shift += 7)
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    if (shift == 0 && endAllowed)
                    {
                        return -1;
                    }
                    throw new EndOfStreamException();
                }
                value |= (b & 0x7F) << shift;
                if (b < 0x80)
                {
                    return value;
                }
            }
        }
    }
}

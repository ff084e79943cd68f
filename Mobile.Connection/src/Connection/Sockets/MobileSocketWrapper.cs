/*
 * Wraps a raw socket with a blocking connect that gives up after a set number of seconds, and
 * opens a network stream over that socket. Connect starts an asynchronous connect, waits on it up
 * to the timeout and logs any later fault in the background. It then judges success only by
 * whether the socket reports being connected. If it is not connected, the socket is closed and a
 * timed-out SocketException is thrown. A lock and a closed flag shared by the connect callback and
 * CloseSocket keep EndConnect from running after the socket has been disposed.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Core.Tools.Extensions;

namespace Mobile.Connection.Connection.Sockets
{
    public class MobileSocketWrapper : ISocket
    {
        private readonly int _connectTimeoutInSeconds;
        private readonly object _lockObject = new object();
        private readonly Socket _socket;
        /// <summary>
        /// Set once by CloseSocket under the lock; the connect callback reads it to skip a late
        /// EndConnect.
        /// </summary>
        private bool _socketClosed;

        public MobileSocketWrapper(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, int connectTimeoutInSeconds)
        {
            _connectTimeoutInSeconds = connectTimeoutInSeconds;
            _socket = new Socket(addressFamily, socketType, protocolType);
        }

        public INetworkStream ToNetworkStream(int readTimeout, int writeTimeout)
        {
            // This NetworkStream constructor does not take ownership of the socket, so disposing
            // the stream leaves the socket for this wrapper to dispose.
            return new NetworkStreamWrapper(new NetworkStream(_socket, FileAccess.ReadWrite) {ReadTimeout = readTimeout, WriteTimeout = writeTimeout});
        }

        /// <summary>
        /// Takes hostnName as main argument because DNS name must be used in case a server sits behind a load balancer. Originally
        /// for Fix connections that worked with an IP address, but this does not work from miriNex which has one IP for clients.
        /// </summary>
        public void Connect(string hostNameOrIpAddress, int port)
        {
            var logger = new SocketLogger(hostNameOrIpAddress, port);
            logger.BeginConnect();
            var connectTask = ConnectAsync(_socket, hostNameOrIpAddress, port);
            HandleConnectWithTimeoutResult(connectTask, logger);
        }

        public void DisableIpv6Only()
        {
            _socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, 0);// Allow IPv4-mapped IPv6 addresses - Google Pixel requirement
        }

        private void HandleConnectWithTimeoutResult(Task connectTask, SocketLogger logger)
        {
            // Example: a timeout of 10 seconds waits at most 10000 ms.
            var timeoutInMiliSeconds = _connectTimeoutInSeconds * 1000;
            // The boolean result is not used. A connect that faults within the wait makes Wait
            // throw its AggregateException, so the lines below run only for a connect that
            // finished or is still pending.
            connectTask.Wait(timeoutInMiliSeconds);
            // The continuation runs only if the task faults, and it passes the exception to the
            // socket logger.
            connectTask.HandleException().ContinueWith(result => logger.Error(result.Exception), TaskContinuationOptions.OnlyOnFaulted);

            // Success is read from the socket itself rather than from the task.
            if (_socket.Connected)
            {
                logger.ConnectionEstablished();
            }
            else
            {
                // Closing before throwing makes a pending connect callback skip EndConnect.
                CloseSocket();
                logger.Timeout(_connectTimeoutInSeconds);
                throw new SocketException((int) SocketError.TimedOut);
            }
        }

        private Task ConnectAsync(Socket socket, string host, int port)
        {
            return Task.Factory.FromAsync(
                (targetHost, targetPort, callback, state) => ((Socket) state).BeginConnect(targetHost, targetPort, callback, state),
                asyncResult =>
                {
                    // Shares the lock with CloseSocket, so once the closed flag is set, the
                    // callback returns without completing the connect.
                    lock (_lockObject)
                    {
                        if (_socketClosed)
                            return;

                        ((Socket) asyncResult.AsyncState).EndConnect(asyncResult);
                    }
                },
                host, port, socket);
        }

        private void CloseSocket()
        {
            // Only the flag update is under the lock. The early return means repeated calls, such
            // as a timeout followed by Dispose, dispose the socket only once.
            lock (_lockObject)
            {
                if (_socketClosed)
                    return;

                _socketClosed = true;
            }

            _socket.Dispose();
        }

        public void Dispose()
        {
            CloseSocket();
        }
    }
}

/*
 * Queues every inbound and outbound pipeline message onto one chain of tasks that runs on the
 * given scheduler, so messages are forwarded one after another, in the order they were handed in.
 * Both directions share one lock, one task chain, one cancellation source and one disconnected
 * flag. Ordinary messages carry the shared cancellation token and run only if the previous step
 * completed normally. Failure messages carry no token and run after any outcome, so they still
 * reach the pipeline after a fault. Once a failure message has been queued, or a step has faulted,
 * later ordinary messages are disposed instead of sent.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using ProtoBuf;

namespace Mobile.Connection.Handlers
{
    public sealed class EnqueueHandler : IOutboundHandler, IInboundHandler
    {
        private readonly ILogger _logger;
        private readonly TaskScheduler _taskScheduler;
        /// <summary>
        /// Guards the task chain, the cancellation source and the disconnected flag across both
        /// directions.
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// Set after a failure message is queued or a step faults. From then on only failure
        /// messages are accepted.
        /// </summary>
        private bool _isDisconnected;
        /// <summary>
        /// Cancelled when a step faults, which drops the ordinary messages still pending. It is
        /// replaced only when the chain is idle.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Tail of the chain. It stays null until the first message arrives.
        /// </summary>
        private Task? _task;

        public EnqueueHandler(TaskScheduler taskScheduler, ILogger logger)
        {
            _taskScheduler = taskScheduler;
            _logger = logger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            lock (_syncObject)
            {
                // Inbound, both the disconnect notification and a pipeline failure count as
                // failure messages and get past the disconnected gate.
                var isFailureMessage = message is DisconnectedMessage
                       || message is PipelineFailureMessage;
                
                var handled = HandleMessage(context, () =>
                {
                    try
                    {
                        context.SendInboundStream(message);
                    }
                    catch (Exception)
                    {
                        // When forwarding received bytes fails, the frame is decoded just far
                        // enough to name its payload in the warning.
                        if (message is ReceivedBytesMessage receivedBytesMessage)
                        {
                            using (var memoryStream = new MemoryStream(receivedBytesMessage.Buffer.Bytes))
                            {
                                // The first varint is the frame's length prefix. It is read only
                                // to move the stream to the payload id.
                                ReadAndPrepareMessageId(memoryStream);
                                var protoMessageId = ReadAndPrepareMessageId(memoryStream);
                                _logger.Warn(
                                    $"Exception while handling ReceivedBytesMessage with payload type: {protoMessageId}." +
                                    $"There is a possibility we need to update protobuf");
                            }
                        }

                        _logger.Warn($"Exception while handling message: {message.GetType()}");
                        // The message is disposed and the exception rethrown, so the task faults
                        // and its fault continuation sends a PipelineFailureMessage inbound.
                        message.DisposeIfDisposable();
                        throw;
                    }
                }, isFailureMessage);

                // A message refused after disconnection is never owned by a task, so it is
                // disposed here.
                if (!handled)
                {
                    message.DisposeIfDisposable();
                    return;
                }
            }
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            lock (_syncObject)
            {
                // Outbound, only a DisconnectMessage counts as a failure message.
                var isFailureMessage = message is DisconnectMessage;

                var handled = HandleMessage(context, () =>
                {
                    try
                    {
                        context.SendOutboundStream(message);
                    }
                    catch (Exception)
                    {
                        _logger.Warn($"Exception while sending message: {message.GetType()}");
                        message.DisposeIfDisposable();
                        throw;
                    }
                }, isFailureMessage);

                if (!handled)
                {
                    message.DisposeIfDisposable();
                    return;
                }
            }
        }

        /// <summary>
        /// A new source is made only when no task is pending. Queued continuations hold the current
        /// token, so replacing it mid-chain would detach them from a later Cancel. After a fault,
        /// this gives new messages an uncancelled token once the chain is idle.
        /// </summary>
        private void RecreateCancellationTokenSourceIfNeeded()
        {
            if (_task != null && !_task.IsCompleted)
                return;

            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        private bool HandleMessage(
            IPipelineHandlerContext context,
            Action sendAction,
            bool isFailureMessage)
        {
            if (_isDisconnected && !isFailureMessage)
                return false;

            RecreateCancellationTokenSourceIfNeeded();

            // Failure messages get CancellationToken.None, so the Cancel issued after a fault
            // cannot skip them.
            var cancellationTokenForThisMessage = isFailureMessage
                ? CancellationToken.None
                : _cancellationTokenSource.Token;

            // OnlyOnRanToCompletion skips an ordinary message if the previous step faulted or was
            // cancelled. LazyCancellation keeps a cancelled step from finishing before the step it
            // follows, so order is kept.
            var continuationOptions = isFailureMessage
                ? TaskContinuationOptions.None
                : TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.LazyCancellation;

            SendMessage(context, sendAction, cancellationTokenForThisMessage, continuationOptions);

            // The flag is set after scheduling so that the failure message itself is still queued.
            _isDisconnected |= isFailureMessage;
            return true;
        }

        private void SendMessage(IPipelineHandlerContext context, Action sendAction, CancellationToken cancellationTokenForThisMessage, TaskContinuationOptions continuationOptions)
        {
            // An idle chain starts a new root task; otherwise the new step is appended and becomes
            // the tail.
            if (_task == null || _task.IsCompleted)
            {
                _task = new Task(sendAction, cancellationTokenForThisMessage);
                _task.Start(_taskScheduler);
            }
            else
            {
                _task = _task.ContinueWith(_ => sendAction(), cancellationTokenForThisMessage, continuationOptions, _taskScheduler);
            }


            // Each step gets its own fault watcher. On a fault it cancels pending ordinary steps,
            // marks the handler disconnected and reports the exception inbound. For an ordinary
            // message the watcher uses that message's token, so a Cancel also removes it.
            _task.ContinueWith(t =>
            {
                lock (_syncObject)
                {
                    _cancellationTokenSource.Cancel();
                }
                _isDisconnected = true;
                context.SendInboundStream(new PipelineFailureMessage(t.Exception));
            }, cancellationTokenForThisMessage, TaskContinuationOptions.OnlyOnFaulted, _taskScheduler);
        }
        
        private static long ReadAndPrepareMessageId(MemoryStream memoryStream)
        {
            // Reads one varint from the current stream position as a 32-bit value and returns it
            // widened to long.
            return ProtoReader.DirectReadVarintInt32(memoryStream);
        }
    }
}

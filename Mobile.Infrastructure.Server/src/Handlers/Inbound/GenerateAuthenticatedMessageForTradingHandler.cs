/*
 * Passes every received response or event down the inbound pipeline unchanged. For either kind of
 * trader authentication response, it first emits an AuthenticatedMessage, so downstream stages see
 * that signal before the response itself.
 */
using System.Collections.Generic;
using Core.Protobuf.Server.Common;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Infrastructure.Server.Handlers.Inbound {
  public class GenerateAuthenticatedMessageForTradingHandler : InboundTransformer<ReceivedResponseOrEventPipelineMessage>
  {
    protected override IEnumerable<IInboundPipelineMessage> Transform( ReceivedResponseOrEventPipelineMessage message )
    {
      if ( message.ResponseOrEvent is ProtoTraderAuthRes || message.ResponseOrEvent is ProtoTraderAuthTokenRes )
      {
        yield return new AuthenticatedMessage();
      }

      yield return message;
    }
  }
}

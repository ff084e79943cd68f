using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Promises.Requests;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Margin
{
    [UsedImplicitly]
    [Export(InstanceKind.InstancePerDependency, typeof(ICalculateExpectedMarginsPromise))]
    public class CalculateExpectedMarginsPromise : Promise<CalculateExpectedMarginsResult>,
                                                   ICalculateExpectedMarginsPromise
    {
        private readonly IServerCommunicator _communicator;
        /// <summary>
        /// The request is kept so that SendRequest, which runs later, can build the proto message
        /// from it.
        /// </summary>
        private readonly ExpectedMarginRequest _request;

        public CalculateExpectedMarginsPromise(IServerCommunicator communicator, ExpectedMarginRequest request)
            : base(default(CancellationToken?))
        {
            _communicator = communicator;
            _request = request;

            // A zero symbol id is rejected before any network call, and the promise completes as
            // failed inside the constructor.
            if (request.SymbolId == 0L)
            {
                RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
                return;
            }

            // Stakes and volumes exclude each other, so a request with both non-empty fails at
            // once. A null array and an empty array both count as absent.
            if (request.Stakes is not null && request.Stakes.Length > 0
                                           && request.Volumes is not null && request.Volumes.Length > 0)
            {
                RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
                return;
            }

            // Here exactly one list has entries. Example: Stakes = [10, 20] with Volumes = null
            // sends one request, which waits until the communicator is ready and then runs once.
            if (request.Stakes is not null && request.Stakes.Length > 0
                || request.Volumes is not null && request.Volumes.Length > 0)
            {
                _communicator.InvokeOnceWhenReady(SendRequest, CancellationToken.None);
                return;
            }

            // Neither list has entries, so there is nothing to ask for. The result is a success
            // with an empty list rather than a failure.
            RaiseCompleted(CalculateExpectedMarginsResult.CreateSuccess(new List<ExpectedMarginResponse>()));
        }

        private void SendRequest()
        {
            _communicator.SendRequest(CreateProtoCalculateExpectedMarginReq()).OnComplete(OnRequestCompleted);
        }

        private ProtoCalculateExpectedMarginReq CreateProtoCalculateExpectedMarginReq()
        {
            var protoRequest = new ProtoCalculateExpectedMarginReq
                               {
                                   TraderId = _request.TraderId,
                                   SymbolId = _request.SymbolId
                               };

            // Only the non-empty list is copied into the proto request, and the other field stays
            // unset. The constructor has already ensured that just one of them is non-empty.
            if (_request.Volumes is not null && _request.Volumes.Length > 0)
            {
                protoRequest.Volume = _request.Volumes.Select(x => x.ToProtoMoney()).ToArray();
            }

            if (_request.Stakes is not null && _request.Stakes.Length > 0)
            {
                protoRequest.Stake = _request.Stakes.Select(x => x.ToProtoMoney()).ToArray();
            }

            return protoRequest;
        }

        private void OnRequestCompleted(OperationResultArgs args)
        {
            // A failed operation, or a response of any other type, ends in a failure result with
            // an empty list.
            if (args.Succeed &&
                args.Response is ProtoCalculateExpectedMarginRes response)
            {
                var marginResponse = response.Margin.Select(expectedMargin => ToDomain(response, expectedMargin))
                                             .ToList();

                RaiseCompleted(CalculateExpectedMarginsResult.CreateSuccess(marginResponse));
                return;
            }

            RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
        }

        /// <summary>
        /// Builds one domain margin. Buy and sell margins are converted with the precision of the
        /// response, while the stake or volume is converted from cents. A margin that sets both
        /// stake and volume throws, and one that sets neither falls through to Volume.
        /// </summary>
        private static ExpectedMarginResponse ToDomain(Core.Protobuf.Common.IProtoMoneyDigits protoMoneyDigits, ProtoExpectedMargin proto)
        {
            if (proto.ShouldSerializeStake() && proto.ShouldSerializeVolume())
            {
                throw new Exception($"ProtoExpectedMargin specifies both Stake({proto.Stake}) and Volume({proto.Volume})");
            }

            return new ExpectedMarginResponse
                   {
                       BuyMargin = protoMoneyDigits.ToMoneyWithPrecision(proto.BuyMargin),
                       SellMargin = protoMoneyDigits.ToMoneyWithPrecision(proto.SellMargin),
                       VolumeOrStake = proto.ShouldSerializeStake()
                           ? proto.Stake.ToMoneyFromCents()
                           : proto.Volume.ToMoneyFromCents()
                   };
        }
    }
}

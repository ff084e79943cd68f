using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Ticks;
using Xunit;

namespace Mobile.Tests.Server
{
    public class ServerTranslatorTests
    {
        [Fact]
        public void CommissionTypeFromServerKeepsAtOnceAndSeparateApart()
        {
            Assert.Equal(CommissionType.OpenAndClose, ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_AT_ONCE.ToCommissionType());
            Assert.Equal(CommissionType.OpenAndCloseIndividually, ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_SEPARATE.ToCommissionType());
        }

        [Fact]
        public void DeltaEncodedTicksBecomeAbsolute()
        {
            var ticks = new[]
            {
                new ProtoTickData { Timestamp = 10_000, Tick = 120_000 },
                new ProtoTickData { Timestamp = -400, Tick = 15 },
                new ProtoTickData { Timestamp = -600, Tick = -5 }
            };

            new TickDataDeltaCorrector().Correct(ticks);

            Assert.Equal(new[] { 10_000L, 9_600L, 9_000L }, new[] { ticks[0].Timestamp, ticks[1].Timestamp, ticks[2].Timestamp });
            Assert.Equal(new[] { 120_000L, 120_015L, 120_010L }, new[] { ticks[0].Tick, ticks[1].Tick, ticks[2].Tick });
        }
    }
}

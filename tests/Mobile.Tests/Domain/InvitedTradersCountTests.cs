/*
 * Checks the invited-traders badge. The repository asks the server for the count through a fake
 * communicator that is ready and answers 3, and it shows that count as text. It shows nothing once
 * ResetLocalCounter is called.
 */
using System.Threading.Tasks;
using Core.Protobuf.Social;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Invite;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.Repositories;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class InvitedTradersCountTests
    {
        [Fact]
        public void The_badge_counts_the_traders_invited_since_the_user_last_looked()
        {
            var response = new ProtoSLGetMyInvitedTradersRes { TotalActiveInvitedTradersCount = 3 };
            // SendRequestAsTask answers with a task that is already complete, so the display
            // string can be read right after construction with no waiting.
            var communicator = Fake.Of<ICIdCommunicator>(("IsReady", true),
                ("SendRequestAsTask", Task.FromResult(new RequestResult<ProtoSLGetMyInvitedTradersRes>(true, response))));
            var repository = new InvitedTradersCountRepository(new InvitedTradersCountPerPellaRoMemento(),
                Fake.Of<ICIdMainConnectionStatusProvider>(), new MementoFactory(), communicator, Fake.Of<Mobile.Domain.Persistence.IPersistenceService>());

            Assert.Equal("3", repository.InvitedTradersCountDisplayString);
            // After the reset the badge reads as the empty string, not "0".
            repository.ResetLocalCounter();
            Assert.Equal(string.Empty, repository.InvitedTradersCountDisplayString);
        }
    }
}

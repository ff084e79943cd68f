using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerFundsManagementRequestService
    {
    }
}

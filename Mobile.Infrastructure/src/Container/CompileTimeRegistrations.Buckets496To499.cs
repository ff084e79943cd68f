/*
 * Supplies container registrations for buckets 496 to 499 of this partial class. Each
 * GetRegistrations method compares the requested service type's full name against a fixed list of
 * strings and returns the registrations for the matching implementation, or the shared empty array
 * when nothing matches. Matching is by string, so each string must equal Type.FullName exactly,
 * namespace included. Throughout these buckets, InstanceKind.SingleInstance is paired with
 * Owned.No, and InstanceKind.None with Owned.Yes.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Domain.Application;
using Mobile.Domain.Latency;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Application.Startup;
using Mobile.Infrastructure.CId.ELRONEX;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Server.ChartSource;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine;
using Mobile.Infrastructure.Server.Repositories.Positions.Calculations;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Text;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.CreateAccount.Elronex;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// One zero-length array shared by every bucket for a miss, so a miss allocates nothing.
		/// </summary>
		private static readonly SingleThreadComponentRegistration[] EmptyArray = new SingleThreadComponentRegistration[0];

		private static SingleThreadComponentRegistration[] GetRegistrations496(Type serviceType)
		{
			// Bucket 496 holds a single name; any other type falls through to EmptyArray.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IPhoneFullScreenChartViewModel")
			{
				return CreateRegistrations(typeof(PhoneFullScreenChartViewModel), InstanceKind.None, Owned.Yes, new Type[1] { typeof(IPhoneFullScreenChartViewModel) });
			}
			return EmptyArray;
		}

		private static SingleThreadComponentRegistration[] GetRegistrations497(Type serviceType)
		{
			// Bucket 497 checks five names in order and returns on the first equal one; since full
			// names differ, at most one can match.
			if (serviceType.FullName == "Mobile.Domain.Latency.IFixedSizeQueue")
			{
				return CreateRegistrations(typeof(FixedSizeQueue), InstanceKind.None, Owned.Yes, new Type[1] { typeof(IFixedSizeQueue) });
			}
			if (serviceType.FullName == "Mobile.Domain.Trading.Positions.IPositionRecalculationService")
			{
				return CreateRegistrations(typeof(PositionRecalculationService), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(IPositionRecalculationService) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.ITimeBarMutator")
			{
				return CreateRegistrations(typeof(TimeBarMutator), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(ITimeBarMutator) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorViewModelWithQuotes")
			{
				// Only the WithQuotes name matches here, but the registration lists both
				// interfaces as exposed types of the same implementation.
				return CreateRegistrations(typeof(SymbolSelectorViewModelWithQuotes), InstanceKind.None, Owned.Yes, new Type[2]
				{
					typeof(ISymbolSelectorViewModelWithQuotes),
					typeof(ISymbolSelectorViewModel)
				});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ITextInteractionStrategy")
			{
				return CreateRegistrations(typeof(TextInteractionStrategy), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(ITextInteractionStrategy) });
			}
			return EmptyArray;
		}

		private static SingleThreadComponentRegistration[] GetRegistrations498(Type serviceType)
		{
			// Bucket 498 holds three names, checked in order like the other buckets.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateContext")
			{
				return CreateRegistrations(typeof(ServerConnectionStateContext), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(IServerConnectionStateContext) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IBpaUrlProvider")
			{
				return CreateRegistrations(typeof(BpaUrlProvider), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(IBpaUrlProvider) });
			}
			// Matched by the concrete class name and exposed both as its interface and as itself,
			// so either type can be requested from the container.
			if (serviceType.FullName == "Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService")
			{
				return CreateRegistrations(typeof(MainApplicationInitializedSignalService), InstanceKind.SingleInstance, Owned.No, new Type[2]
				{
					typeof(IMainApplicationInitializedSignalService),
					typeof(MainApplicationInitializedSignalService)
				});
			}
			return EmptyArray;
		}

		private static SingleThreadComponentRegistration[] GetRegistrations499(Type serviceType)
		{
			// Bucket 499 holds three names; an unmatched type returns EmptyArray below.
			if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IQuoteTimeStampSubscriptionManager")
			{
				return CreateRegistrations(typeof(QuoteTimeStampSubscriptionManager), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(IQuoteTimeStampSubscriptionManager) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Context.ITargetConstantContextFactory")
			{
				return CreateRegistrations(typeof(TargetConstantContextFactory), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(ITargetConstantContextFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard.IFollowerRoiCardViewModel")
			{
				return CreateRegistrations(typeof(FollowerRoiCardViewModel), InstanceKind.None, Owned.Yes, new Type[1] { typeof(IFollowerRoiCardViewModel) });
			}
			return EmptyArray;
		}
	}
}

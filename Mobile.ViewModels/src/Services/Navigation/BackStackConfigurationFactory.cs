/*
 * Static builders for IBackStackConfiguration. The top-level Create overloads make a one-item
 * stack for any view-model type. The nested TradeApp, CopyApp, InviteApp and AutomateApp classes
 * build stacks that start with that app's view model. TradeApp's generic and Type overloads put a
 * TradeAppViewModel item first whenever the target isn't assignable to TradeAppViewModel, so the
 * trade app stays beneath the requested screen. Each CopyApp builder starts with CopyAppViewModel
 * on a chosen tab, and every one except the plain Create adds one detail screen after it.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base.Tabs;
using JetBrains.Annotations;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.Navigation
{
    public static class BackStackConfigurationFactory
    {
        /// <summary>
        /// Produces one item for TViewModelType with a null parameter. For example,
        /// Create&lt;AutomateAppViewModel&gt;() gives the single entry AutomateAppViewModel.
        /// </summary>
        [JetBrains.Annotations.Pure]
        public static IBackStackConfiguration Create<TViewModelType>()
        {
            return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(TViewModelType)) });
        }

        /// <summary>
        /// Produces the same single item, carrying parameters unchanged; nothing checks that the
        /// parameter suits the type.
        /// </summary>
        [JetBrains.Annotations.Pure]
        public static IBackStackConfiguration Create<TViewModelType>(object parameters)
        {
            return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(TViewModelType), parameters) });
        }

        public static class TradeApp
        {
            /// <summary>
            /// Always produces exactly one TradeAppViewModel item holding parameter.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create(TradeAppViewModelParameters parameter)
            {
                return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(TradeAppViewModel), parameter) });
            }

            /// <summary>
            /// For a type not assignable to TradeAppViewModel with parameter p, the result is
            /// TradeAppViewModel(null) then TViewModelType(p). For TradeAppViewModel or a type
            /// assignable to it, the result is only the one item with p.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create<TViewModelType>(object parameter = null)
            {
                var configuration = new List<IBackStackConfigurationItem>();

                if (!typeof(TViewModelType).IsAssignableTo<TradeAppViewModel>())
                {
                    // The added first item gets no parameter; only the last item carries
                    // parameter.
                    configuration.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel), null));
                }

                configuration.Add(new BackStackConfigurationItem(typeof(TViewModelType), parameter));

                return new BackStackConfiguration(configuration);
            }

            /// <summary>
            /// Runtime-type counterpart of the generic overload, with the same rule for adding the
            /// TradeAppViewModel item first.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create(Type viewModelType, object parameter = null)
            {
                var configuration = new List<IBackStackConfigurationItem>();

                if (!viewModelType.IsAssignableTo<TradeAppViewModel>())
                {
                    configuration.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel), null));
                }

                configuration.Add(new BackStackConfigurationItem(viewModelType, parameter));

                return new BackStackConfiguration(configuration);
            }
        }

        public static class CopyApp
        {
            /// <summary>
            /// Produces a single CopyAppViewModel item that opens on the FilteredStrategyProviders
            /// tab.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create()
            {
                return new BackStackConfiguration(new[]
                {
                    new BackStackConfigurationItem(typeof(CopyAppViewModel),
                        new TabbedViewModelInitParameters<CopyAppTabKind>
                        {
                            DesiredTabKind = CopyAppTabKind.FilteredStrategyProviders
                        }
                    )
                });
            }

            /// <summary>
            /// Produces two items: CopyAppViewModel on the Copying tab, then strategy provider
            /// details for strategyId.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration CreateWithStrategy(long strategyId)
            {
                return new BackStackConfiguration(new[]
                {
                    new BackStackConfigurationItem(typeof(CopyAppViewModel),
                        new TabbedViewModelInitParameters<CopyAppTabKind>
                        {
                            DesiredTabKind = CopyAppTabKind.Copying
                        }
                    ),
                    new BackStackConfigurationItem(typeof(StrategyProviderDetailsTabbedViewModel), StrategyProviderDetailsTabbedViewModelParameters.Create(strategyId)),
                });
            }

            /// <summary>
            /// Produces the same two items as the overload above, but the details parameters also
            /// carry the invite link code and id.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration CreateWithStrategy(long strategyId, string inviteLinkCode, long inviteLinkId)
            {
                return new BackStackConfiguration(new[]
                {
                    new BackStackConfigurationItem(typeof(CopyAppViewModel),
                        new TabbedViewModelInitParameters<CopyAppTabKind>
                        {
                            DesiredTabKind = CopyAppTabKind.Copying
                        }
                    ),
                    new BackStackConfigurationItem(typeof(StrategyProviderDetailsTabbedViewModel), StrategyProviderDetailsTabbedViewModelParameters.CreateWithInviteParams(strategyId, inviteLinkCode, inviteLinkId)),
                });
            }

            /// <summary>
            /// Produces CopyAppViewModel on the Copying tab, then the remove-funds screen for
            /// followerId.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration CreateWithRemoveFundsViewModel(long followerId)
            {
                return new BackStackConfiguration(new[]
                {
                    new BackStackConfigurationItem(typeof(CopyAppViewModel),
                        new TabbedViewModelInitParameters<CopyAppTabKind>
                        {
                            DesiredTabKind = CopyAppTabKind.Copying
                        }
                    ),
                    new BackStackConfigurationItem(typeof(RemoveFundsViewModel), new RemoveFundsViewModelParameter() { FollowerId = followerId}),
                });
            }

            /// <summary>
            /// Produces CopyAppViewModel on the Copying tab, then follower details for followerId.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration CreateWithFollowerDetails(long followerId)
            {
                return new BackStackConfiguration(new[]
                {
                    new BackStackConfigurationItem(typeof(CopyAppViewModel),
                        new TabbedViewModelInitParameters<CopyAppTabKind>
                        {
                            DesiredTabKind = CopyAppTabKind.Copying
                        }
                    ),
                    new BackStackConfigurationItem(typeof(FollowerDetailsViewModel), FollowerDetailsViewModelParameters.Create(followerId)),
                });
            }
        }

        public static class InviteApp
        {
            /// <summary>
            /// Produces a single InviteAppViewModel item holding the given parameters.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create(InviteAppViewModelParameters parameter)
            {
                return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(InviteAppViewModel), parameter) });
            }
        }

        public static class AutomateApp
        {
            /// <summary>
            /// Produces a single AutomateAppViewModel item holding the given parameters.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create(AutomateAppViewModelParameters parameter)
            {
                return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(AutomateAppViewModel), parameter) });
            }

            /// <summary>
            /// Produces a single AutomateAppViewModel item with a null parameter.
            /// </summary>
            [JetBrains.Annotations.Pure]
            public static IBackStackConfiguration Create()
            {
                return new BackStackConfiguration(new[] { new BackStackConfigurationItem(typeof(AutomateAppViewModel), null) });
            }
        }
    }
}

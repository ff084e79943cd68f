/*
 * Mirrors a chart's indicator layout on the UI thread. The constructor subscribes a handler for
 * each indicator message and then asks the dispatcher to deliver the queued ones. A reload
 * replaces everything, and later messages add, move, remove or update single indicators and
 * groups. On-chart indicators live in one collection; grouped indicators live inside
 * UIThreadIndicatorGroup objects held in _groups, which a sorted view exposes. Indicators and
 * groups are found by id with linear searches, and messages naming unknown ids are ignored or
 * routed to the main panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Sorting;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread;

namespace Mobile.Infrastructure.Chart.Settings
{
    /// <summary>
    /// The UI thread's copy of a chart's indicators, kept up to date from the messages the main
    /// thread's indicator service publishes. A group id that is not one of the indicator groups is
    /// the main panel, whose indicators are the on-chart indicators.
    /// </summary>
    public class UIThreadIndicatorService : IUIThreadIndicatorService
    {
        /// <summary>
        /// Insertion-ordered store of the groups; every change is made here, and _sortedGroups
        /// follows it.
        /// </summary>
        private readonly RepositoryItemsCollection<UIThreadIndicatorGroup> _groups = new RepositoryItemsCollection<UIThreadIndicatorGroup>(ThreadKind.UI);
        /// <summary>
        /// Sorted view over _groups ordered by GroupComparer; IndicatorGroups returns it and
        /// Dispose releases it.
        /// </summary>
        private readonly SortedRepositoryItemsCollection<UIThreadIndicatorGroup> _sortedGroups;
        private readonly RepositoryItemsCollection<UIThreadIndicatorSettings> _onChartIndicators = new RepositoryItemsCollection<UIThreadIndicatorSettings>(ThreadKind.UI);
        private readonly IIndicatorRegistry _indicatorRegistry;

        public UIThreadIndicatorService(IChartMessageDispatcher messageDispatcher, IIndicatorRegistry indicatorRegistry)
        {
            _indicatorRegistry = indicatorRegistry;
            // Created before any subscription, so group messages delivered during
            // ReceiveAllMessages already reach the sorted view.
            _sortedGroups = new SortedRepositoryItemsCollection<UIThreadIndicatorGroup>(_groups, new GroupComparer());

            messageDispatcher.Subscribe<IndicatorsReloadMessage>(OnReload);
            messageDispatcher.Subscribe<IndicatorAddedMessage>(OnIndicatorAdded);
            // The removed settings are discarded, and an unknown id changes nothing.
            messageDispatcher.Subscribe<IndicatorRemovedMessage>(m => RemoveIndicator(m.InstanceId));
            messageDispatcher.Subscribe<IndicatorMovedToGroupMessage>(OnIndicatorMovedToGroup);
            messageDispatcher.Subscribe<IndicatorMovedToNewGroupMessage>(OnIndicatorMovedToNewGroup);
            messageDispatcher.Subscribe<IndicatorGroupRemovedMessage>(OnGroupRemoved);
            messageDispatcher.Subscribe<GroupSortOrderChangedMessage>(OnGroupSortOrderChanged);
            // Height changes for an unknown group are dropped, and the group's position in the
            // sorted view is not touched.
            messageDispatcher.Subscribe<IndicatorGroupHeightPercentageChangedMessage>(m => FindGroup(m.GroupId)?.UpdateHeightPercentage(m.HeightPercentage));
            messageDispatcher.Subscribe<MainPanelHeightPercentageChangedMessage>(m => SetMainPanelHeightPercentage(m.HeightPercentage));
            // Indicator updates go through FindIndicator, which searches the on-chart indicators
            // and every group; unknown ids are dropped.
            messageDispatcher.Subscribe<SortOrderChangedMessage>(m => FindIndicator(m.InstanceId)?.UpdateSortOrder(m.SortOrder));
            messageDispatcher.Subscribe<ParameterValuesChangedMessage>(m => FindIndicator(m.InstanceId)?.UpdateParameterValues(m.Values));
            messageDispatcher.Subscribe<LineStylesChangedMessage>(m => FindIndicator(m.InstanceId)?.UpdateStyle(m.IndicatorLineStyle));
            // The main thread's service may have published the chart's indicators (its reload) before
            // this copy subscribed; the dispatcher held them until now.
            messageDispatcher.ReceiveAllMessages();
        }

        /// <summary>
        /// Callers see groups in sort order, not in the order they were added.
        /// </summary>
        public IRepositoryItems<UIThreadIndicatorGroup> IndicatorGroups => _sortedGroups;

        public IRepositoryItems<UIThreadIndicatorSettings> OnChartIndicators => _onChartIndicators;

        /// <summary>
        /// Panel heights are relative sizes; a new chart's main panel has size 1.
        /// </summary>
        public decimal MainPanelHeightPercentage { get; private set; } = 1m;

        public event Action MainPanelHeightPercentageChanged;

        public event Action IndicatorGroupsSortingChanged;

        public void Dispose()
        {
            // Only the sorted view is disposed here.
            _sortedGroups.Dispose();
        }

        private void OnReload(IndicatorsReloadMessage message)
        {
            // Both collections are cleared before they are refilled, so a reload replaces the
            // state instead of merging into it.
            _onChartIndicators.Clear();
            _groups.Clear();

            // Indicators whose type id has no registered metadata are left out rather than failing
            // the reload.
            _onChartIndicators.AddRange(message.OnChartIndicators.Select(CreateSettings).Where(s => s != null).ToArray());
            // No known settings are passed, so every indicator in the groups is created fresh.
            _groups.AddRange(message.IndicatorGroups.Select(g => CreateGroup(g, null)).ToArray());
        }

        private void OnIndicatorAdded(IndicatorAddedMessage message)
        {
            var settings = CreateSettings(message.IndicatorMetadata, message.IndicatorData);
            // A message with no group data places the indicator on the main panel.
            if (message.GroupData == null)
            {
                _onChartIndicators.Add(settings);
                return;
            }

            var group = FindGroup(message.GroupData.Id);
            if (group != null)
            {
                // An existing group only gains the indicator; the group data in the message is not
                // applied to it.
                group.Indicators.Add(settings);
                return;
            }

            // An unknown group is created from the message's group data. The new settings are used
            // only if that data lists the same instance id; otherwise the group's indicators are
            // built from the data.
            _groups.Add(CreateGroup(message.GroupData, settings));
        }

        private void OnIndicatorMovedToGroup(IndicatorMovedToGroupMessage message)
        {
            // The indicator is taken out of its current place first, so it never sits in two
            // places; an unknown id ends the handler.
            var settings = RemoveIndicator(message.InstanceId);
            if (settings == null)
            {
                return;
            }

            var group = FindGroup(message.GroupId);
            if (group == null)
            {
                // A target id that matches no group means the main panel.
                _onChartIndicators.Add(settings);
            }
            else
            {
                group.Indicators.Add(settings);
            }
        }

        private void OnIndicatorMovedToNewGroup(IndicatorMovedToNewGroupMessage message)
        {
            // May be null when the id is unknown; CreateGroup then builds every listed indicator
            // from its data.
            var settings = RemoveIndicator(message.InstanceId);
            // If the group data lists the moved instance id, the existing settings object is
            // reused with its current state.
            _groups.Add(CreateGroup(message.GroupData, settings));
        }

        private void OnGroupRemoved(IndicatorGroupRemovedMessage message)
        {
            var group = FindGroup(message.GroupId);
            if (group != null)
            {
                // The group's indicators leave with it; they are not moved to the main panel.
                _groups.Remove(group);
            }
        }

        private void OnGroupSortOrderChanged(GroupSortOrderChangedMessage message)
        {
            var group = FindGroup(message.GroupId);
            if (group == null)
            {
                return;
            }

            group.UpdateSortOrder(message.SortOrder);
            // Must come after UpdateSortOrder, because the sorted view repositions the group using
            // its new sort order.
            _sortedGroups.UpdateSorting(group);
            // Raised after the view is re-sorted, so handlers read the new order.
            IndicatorGroupsSortingChanged.Raise();
        }

        private void SetMainPanelHeightPercentage(decimal heightPercentage)
        {
            MainPanelHeightPercentage = heightPercentage;
            // Raised on every message, even when the value has not changed.
            MainPanelHeightPercentageChanged.Raise();
        }

        /// <summary>
        /// Takes the indicator out of the main panel or its group and returns it, or null when unknown.
        /// </summary>
        private UIThreadIndicatorSettings RemoveIndicator(string instanceId)
        {
            // The main panel is searched before the groups, and only the first match is removed.
            var settings = _onChartIndicators.FirstOrDefault(i => i.InstanceId == instanceId);
            if (settings != null)
            {
                _onChartIndicators.Remove(settings);
                return settings;
            }

            foreach (var group in _groups)
            {
                settings = group.Indicators.FirstOrDefault(i => i.InstanceId == instanceId);
                if (settings != null)
                {
                    group.Indicators.Remove(settings);
                    return settings;
                }
            }

            return null;
        }

        /// <summary>
        /// On-chart indicators are searched first, then each group in _groups order.
        /// </summary>
        private IMutableIndicatorSettings FindIndicator(string instanceId) =>
            _onChartIndicators.Concat(_groups.SelectMany(g => g.Indicators)).FirstOrDefault(i => i.InstanceId == instanceId);

        /// <summary>
        /// A linear search of the unsorted store; the sorted view holds the same objects.
        /// </summary>
        private UIThreadIndicatorGroup FindGroup(string groupId) => _groups.FirstOrDefault(g => g.Id == groupId);

        /// <summary>
        /// Builds the group with its indicators; an indicator already known on this thread is reused.
        /// </summary>
        private UIThreadIndicatorGroup CreateGroup(IndicatorGroupData groupData, UIThreadIndicatorSettings knownSettings)
        {
            var group = new UIThreadIndicatorGroup(groupData.Id, groupData.SortOrder, groupData.HeightPercentage);
            // Example: moving indicator A into a new group whose data lists A and B reuses the
            // existing A object and creates B from its data. Indicators without registered
            // metadata are skipped.
            group.Indicators.AddRange(groupData.Indicators
                                               .Select(data => knownSettings != null && knownSettings.InstanceId == data.InstanceId ? knownSettings : CreateSettings(data))
                                               .Where(s => s != null)
                                               .ToArray());
            return group;
        }

        private UIThreadIndicatorSettings CreateSettings(IndicatorData data)
        {
            // TypeId must equal Guid.ToString(), which is the lowercase hyphenated form, compared
            // ordinally; any other spelling finds no metadata and yields null.
            var metadata = _indicatorRegistry.IndicatorMetadatas.FirstOrDefault(m => m.TypeGuid.ToString() == data.TypeId);
            return metadata == null ? null : CreateSettings(metadata, data);
        }

        /// <summary>
        /// Used directly when the caller already has the metadata, as in OnIndicatorAdded; unlike
        /// the lookup overload, it always builds settings.
        /// </summary>
        private static UIThreadIndicatorSettings CreateSettings(IIndicatorMetadata metadata, IndicatorData data) =>
            new UIThreadIndicatorSettings(metadata, data.InstanceId, data.Values, data.LineStyles, data.SortOrder);

        /// <summary>
        /// By sort order, then id, so that two groups never compare equal.
        /// </summary>
        private sealed class GroupComparer : IComparer<UIThreadIndicatorGroup>
        {
            public int Compare(UIThreadIndicatorGroup x, UIThreadIndicatorGroup y)
            {
                var result = x.SortOrder.CompareTo(y.SortOrder);
                // Example: two groups with sort order 2 and ids a and b are ordered a then b,
                // while groups with sort orders 1 and 2 are ordered without comparing ids.
                return result != 0 ? result : string.CompareOrdinal(x.Id, y.Id);
            }
        }
    }
}

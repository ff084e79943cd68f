/*
 * Keeps one chart's indicator groups on the main thread in step with the chart JSON and the UI
 * thread. Each group stands for a panel, and the main panel's group is flagged as the main group.
 * Public operations share a pattern: they look up the indicator or group by id and return quietly
 * when it is absent. They then change the JSON through the chart JSON context, update the
 * in-memory settings and groups, save the chart, and publish a message for the UI thread. Reload
 * runs at construction and on every chart switch and replaces all groups, so group and settings
 * references held elsewhere go stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.System;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// The indicators and panels of one chart on the main thread. Every change is written into the
    /// chart JSON, saved, and sent to the UI thread as a message. The main panel is the main group;
    /// on-chart indicators are sent without group data.
    /// </summary>
    public sealed class MainThreadIndicatorService : Mobile.AlgoModel.Indicators.Settings.IMainThreadIndicatorService
    {
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IDefaultIndicatorJsonFactory _defaultIndicatorJsonFactory;
        /// <summary>
        /// Holds one group per panel, main group included; it is created with ThreadKind.Main and
        /// replaced wholesale by Reload.
        /// </summary>
        private readonly RepositoryItemsCollection<IMainThreadIndicatorGroup> _groups = new RepositoryItemsCollection<IMainThreadIndicatorGroup>(ThreadKind.Main);
        private readonly IIndicatorRegistry _indicatorRegistry;
        private readonly IChartMessageDispatcher _messageDispatcher;

        public MainThreadIndicatorService(IChartJsonContext chartJsonContext,
                                          IChartMessageDispatcher messageDispatcher,
                                          IIndicatorRegistry indicatorRegistry,
                                          IDefaultIndicatorJsonFactory defaultIndicatorJsonFactory)
        {
            _chartJsonContext = chartJsonContext;
            _messageDispatcher = messageDispatcher;
            _indicatorRegistry = indicatorRegistry;
            _defaultIndicatorJsonFactory = defaultIndicatorJsonFactory;

            // Reload runs before the subscription, so groups exist and the initial reload message
            // is already published when the constructor returns.
            Reload();
            _chartJsonContext.CurrentChartChanged += Reload;
        }

        public IRepositoryItems<IMainThreadIndicatorGroup> IndicatorGroups => _groups;

        /// <summary>
        /// First throws when no main group exists; Reload always adds one, so this holds once
        /// construction is done.
        /// </summary>
        private IMainThreadIndicatorGroup MainGroup => _groups.First(g => g.IsMainGroup);

        public void AddIndicator(IndicatorMetadata metadata)
        {
            var indicatorJson = _defaultIndicatorJsonFactory.Create(Guid.NewGuid().ToString(), metadata);
            ChartPanelJson newPanel = null;
            IMainThreadIndicatorGroup group;
            // Overlay indicators join the main group; any other indicator gets a fresh panel and
            // group of its own.
            if (metadata.IsOverlay)
            {
                group = MainGroup;
            }
            else
            {
                newPanel = CreatePanelJson();
                // The group takes its sort order from the panel Order and its height from the
                // panel's mobile size, which CreatePanelJson sets to
                // PanelViewModel.MinHeightPercentage.
                group = new MainThreadIndicatorGroup(newPanel.PanelId, newPanel.Order.GetValueOrDefault(), newPanel.Mobile.NotNull().Size.GetValueOrDefault());
            }

            indicatorJson.Data.PanelId = group.Id;
            indicatorJson.Data.Visible = true;
            // The new indicator goes after the highest sort order in the group; e.g. orders 0 and
            // 2 give 3, and an empty group gives 0.
            indicatorJson.Data.Order = group.Indicators.Count == 0 ? 0 : group.Indicators.Max(i => i.SortOrder) + 1;
            // The panel JSON is added only for a non-overlay indicator, together with the
            // indicator JSON in one call.
            _chartJsonContext.AddChartItems(newPanel == null ? null : new[] { newPanel }, new[] { indicatorJson });

            var settings = CreateSettings(indicatorJson, metadata, group.SortOrder);
            group.AddIndicator(settings);
            // A new group is added to the collection only after it already holds its indicator, so
            // it never appears empty.
            if (newPanel != null)
            {
                _groups.Add(group);
            }

            SaveChanges();
            // Main-group indicators are published without group data; an indicator on a new panel
            // carries its group with it.
            _messageDispatcher.Publish(new IndicatorAddedMessage(metadata, ToData(settings), group.IsMainGroup ? null : ToData(group)));
        }

        public void UpdateParameterValue(string instanceId, string jsonPropertyName, object value)
        {
            if (!TryFind(instanceId, out var settings, out _, out var indicatorJson))
            {
                return;
            }

            // Parameters is created on demand. The settings get a full copy of their current
            // values with this one key added or replaced.
            indicatorJson.Parameters ??= new Dictionary<string, object>();
            indicatorJson.Parameters[jsonPropertyName] = value;
            var values = new Dictionary<string, object>(settings.ParameterValues.ToDictionary(p => p.Key, p => p.Value)) { [jsonPropertyName] = value };
            ((IMutableIndicatorSettings)settings).UpdateParameterValues(values);

            SaveChanges();
            // The message gets its own dictionary copy, so it shares no dictionary with the
            // settings.
            _messageDispatcher.Publish(new ParameterValuesChangedMessage(instanceId, new Dictionary<string, object>(values)));
        }

        /// <summary>
        /// The three line updates share UpdateLine. Each lambda writes one property into the line
        /// JSON and returns a new style that keeps the other two properties of the current style.
        /// </summary>
        public void UpdateLineColor(string instanceId, string lineType, Argb color) =>
            UpdateLine(instanceId, lineType, (lineJson, style) =>
            {
                lineJson.Color = color;
                return new IndicatorLineStyle(style.Metadata, color, style.LineDash, style.LineWidth);
            });

        public void UpdateLineDash(string instanceId, string lineType, int lineDash) =>
            UpdateLine(instanceId, lineType, (lineJson, style) =>
            {
                // The dash integer is cast straight to StrokeType, so the UI's dash values must
                // match that enum's numbers.
                lineJson.Stroke = (StrokeType)lineDash;
                return new IndicatorLineStyle(style.Metadata, style.Argb, lineDash, style.LineWidth);
            });

        public void UpdateLineWidth(string instanceId, string lineType, int lineWidth) =>
            UpdateLine(instanceId, lineType, (lineJson, style) =>
            {
                lineJson.Width = lineWidth;
                return new IndicatorLineStyle(style.Metadata, style.Argb, style.LineDash, lineWidth);
            });

        public void MoveToGroup(string instanceId, string groupId, string targetInstanceId)
        {
            var targetGroup = _groups.FirstOrDefault(g => g.Id == groupId);
            // The move needs an existing target group and an indicator found both in memory and in
            // the JSON.
            if (targetGroup == null || !TryFind(instanceId, out var settings, out var sourceGroup, out _))
            {
                return;
            }

            // Order of steps: move in the JSON, renumber in memory (which publishes sort order
            // messages), publish the move, drop the source group if it emptied, then save once.
            _chartJsonContext.MoveIndicatorToGroup(instanceId, groupId);
            MoveSettings(settings, sourceGroup, targetGroup, targetInstanceId);
            _messageDispatcher.Publish(new IndicatorMovedToGroupMessage(instanceId, groupId));
            RemoveGroupIfEmpty(sourceGroup);
            SaveChanges();
        }

        public void MoveToNewGroup(string instanceId)
        {
            if (!TryFind(instanceId, out var settings, out var sourceGroup, out _))
            {
                return;
            }

            // The panel JSON must exist before the indicator JSON can be moved onto its id.
            var panelJson = CreatePanelJson();
            _chartJsonContext.AddChartItems(new[] { panelJson }, null);
            _chartJsonContext.MoveIndicatorToGroup(instanceId, panelJson.PanelId);
            var group = new MainThreadIndicatorGroup(panelJson.PanelId, panelJson.Order.GetValueOrDefault(), panelJson.Mobile.NotNull().Size.GetValueOrDefault());
            // A null target index puts the indicator first, so it gets sort order 0 in the new
            // group.
            MoveSettings(settings, sourceGroup, group, null);
            _groups.Add(group);
            _messageDispatcher.Publish(new IndicatorMovedToNewGroupMessage(instanceId, ToData(group)));
            RemoveGroupIfEmpty(sourceGroup);
            SaveChanges();
        }

        public void UpdateGroupSortOrder(string groupId, int sortOrder)
        {
            var group = _groups.FirstOrDefault(g => g.Id == groupId);
            if (group == null)
            {
                return;
            }

            // The in-memory order changes even if the JSON has no panel with this id.
            group.UpdateSortOrder(sortOrder);
            var panelJson = _chartJsonContext.FindPanel(groupId);
            if (panelJson != null)
            {
                panelJson.Order = sortOrder;
            }

            SaveChanges();
            _messageDispatcher.Publish(new GroupSortOrderChangedMessage(groupId, sortOrder));
        }

        public void RemoveIndicator(string instanceId)
        {
            if (!TryFind(instanceId, out var settings, out var group, out _))
            {
                return;
            }

            // RemoveGroupIfEmpty never removes the main group, so the main panel survives losing
            // its last indicator.
            _chartJsonContext.RemoveIndicator(instanceId);
            group.RemoveIndicator(settings);
            _messageDispatcher.Publish(new IndicatorRemovedMessage(instanceId));
            RemoveGroupIfEmpty(group);
            SaveChanges();
        }

        /// <summary>
        /// The main group stays; only its indicators are removed.
        /// </summary>
        public void RemoveGroup(string groupId)
        {
            var group = _groups.FirstOrDefault(g => g.Id == groupId);
            if (group == null)
            {
                return;
            }

            if (group.IsMainGroup)
            {
                // ToArray copies the list because RemoveIndicator changes group.Indicators while
                // looping; each removal saves and publishes separately.
                foreach (var settings in group.Indicators.ToArray())
                {
                    RemoveIndicator(settings.InstanceId);
                }
                return;
            }

            _chartJsonContext.RemovePanel(groupId);
            _groups.Remove(group);
            SaveChanges();
            _messageDispatcher.Publish(new IndicatorGroupRemovedMessage(groupId));
        }

        public void UpdateMainPanelHeightPercentage(decimal heightPercentage)
        {
            // The height is set on the JSON context and on the main group, and the change is
            // published.
            _chartJsonContext.MainPanelHeightPercentage = heightPercentage;
            MainGroup.HeightPercentage = heightPercentage;
            _messageDispatcher.Publish(new MainPanelHeightPercentageChangedMessage(heightPercentage));
        }

        public void Dispose()
        {
            // Unhooks the chart switch event, so Reload stops running for this instance.
            _chartJsonContext.CurrentChartChanged -= Reload;
        }

        /// <summary>
        /// Rebuilds all groups from the chart JSON and sends them in one reload message.
        /// Indicators whose type is not registered, or whose panel is missing, are left out.
        /// </summary>
        private void Reload()
        {
            // The main group is always built first and gets the context's main panel height
            // percentage; other panels use their mobile size, or 0 when it is absent.
            var mainPanel = _chartJsonContext.MainChartPanel;
            var groups = new List<IMainThreadIndicatorGroup>
            {
                new MainThreadIndicatorGroup(mainPanel.PanelId, mainPanel.Order.GetValueOrDefault(), _chartJsonContext.MainPanelHeightPercentage, true)
            };
            groups.AddRange(_chartJsonContext.ChartPanels
                                             .Where(p => p.IsMainChartPanel != true)
                                             .Select(p => (IMainThreadIndicatorGroup)new MainThreadIndicatorGroup(p.PanelId, p.Order.GetValueOrDefault(), p.Mobile?.Size ?? 0m)));

            // Indicators are taken in JSON order, and a missing order counts as 0, so each group
            // receives its indicators already sorted.
            foreach (var indicatorJson in _chartJsonContext.ChartIndicators.OrderBy(i => i.Data?.Order ?? 0))
            {
                var group = groups.FirstOrDefault(g => g.Id == indicatorJson.Data?.PanelId);
                var metadata = FindMetadata(indicatorJson.TypeId);
                if (group == null || metadata == null)
                {
                    continue;
                }

                group.AddIndicator(CreateSettings(indicatorJson, metadata, group.SortOrder));
            }

            // The live collection is replaced only after every group is fully built.
            _groups.Clear();
            _groups.AddRange(groups);

            // groups[0] is the main group because the list was started with it.
            var mainGroup = groups[0];
            _messageDispatcher.Publish(new IndicatorsReloadMessage(mainGroup.Indicators.Select(ToData).ToArray(),
                                                                  groups.Where(g => !g.IsMainGroup).Select(ToData).ToArray()));
        }

        private void UpdateLine(string instanceId, string lineType, Func<IndicatorLineJson, IIndicatorLineStyle, IndicatorLineStyle> update)
        {
            if (!TryFind(instanceId, out var settings, out _, out var indicatorJson))
            {
                return;
            }

            // The line is matched by metadata type; an unknown line type changes nothing.
            var style = settings.LineStyles.FirstOrDefault(s => s.Metadata.Type == lineType);
            if (style == null)
            {
                return;
            }

            indicatorJson.Lines ??= new Dictionary<string, IndicatorLineJson>();
            // A line missing from the JSON is first written with the current style, so the
            // properties this update leaves alone are kept; the key is the metadata's JSON
            // property name.
            if (!indicatorJson.Lines.TryGetValue(style.Metadata.JsonPropertyName, out var lineJson))
            {
                lineJson = new IndicatorLineJson { Visible = true, Color = style.Argb, Stroke = (StrokeType)style.LineDash, Width = style.LineWidth };
                indicatorJson.Lines[style.Metadata.JsonPropertyName] = lineJson;
            }

            // The update mutates lineJson in place, so the JSON change and the new style come from
            // the same call.
            var newStyle = update(lineJson, style);
            ((IMutableIndicatorSettings)settings).UpdateStyle(newStyle);

            SaveChanges();
            _messageDispatcher.Publish(new LineStylesChangedMessage(instanceId, newStyle));
        }

        /// <summary>
        /// Puts the indicator right after targetInstanceId in the target group, or first when there
        /// is no target, and renumbers the group's indicators from 0.
        /// </summary>
        private void MoveSettings(IMainThreadIndicatorSettings settings, IMainThreadIndicatorGroup sourceGroup, IMainThreadIndicatorGroup targetGroup, string targetInstanceId)
        {
            sourceGroup.RemoveIndicator(settings);

            // FindIndex returns -1 for a null or unknown target, so the insert lands at index 0.
            // E.g. with A0, B1, C2 and target B, the order becomes A, B, moved, C: the moved
            // indicator gets 2, C gets 3, and A and B are skipped.
            var ordered = targetGroup.Indicators.OrderBy(i => i.SortOrder).ToList();
            var targetIndex = ordered.FindIndex(i => i.InstanceId == targetInstanceId);
            ordered.Insert(targetIndex + 1, settings);
            targetGroup.AddIndicator(settings);

            for (var sortOrder = 0; sortOrder < ordered.Count; sortOrder++)
            {
                var indicator = ordered[sortOrder];
                // The moved indicator is always written, because its old sort order came from its
                // source group.
                if (indicator.SortOrder == sortOrder && indicator != settings)
                {
                    continue;
                }

                indicator.UpdateSortOrder(sortOrder);
                var indicatorJson = _chartJsonContext.FindIndicator(indicator.InstanceId);
                if (indicatorJson != null)
                {
                    indicatorJson.Data.Order = sortOrder;
                }
                // A sort order message goes out for each indicator whose number was written.
                _messageDispatcher.Publish(new SortOrderChangedMessage(indicator.InstanceId, sortOrder));
            }
        }

        private void RemoveGroupIfEmpty(IMainThreadIndicatorGroup group)
        {
            if (group.IsMainGroup || group.Indicators.Count > 0)
            {
                return;
            }

            // The JSON side goes through RemoveEmptyPanels, which takes no group id; the in-memory
            // group is removed by reference.
            _chartJsonContext.RemoveEmptyPanels();
            _groups.Remove(group);
            _messageDispatcher.Publish(new IndicatorGroupRemovedMessage(group.Id));
        }

        private ChartPanelJson CreatePanelJson()
        {
            // The new panel goes one past the highest existing order, with a missing order counted
            // as 0; e.g. orders 0 and 2 give 3, and no panels give 1.
            var order = _chartJsonContext.ChartPanels.Select(p => p.Order.GetValueOrDefault()).DefaultIfEmpty(0).Max() + 1;
            return new ChartPanelJson
            {
                PanelId = Guid.NewGuid().ToString(),
                IsMainChartPanel = false,
                Order = order,
                Mobile = new ChartPanelMobileJson { Size = PanelViewModel.MinHeightPercentage }
            };
        }

        /// <summary>
        /// The search stops at the first group holding the id. The method returns true only when
        /// the indicator JSON is also found; when it is not, settings and group are still set but
        /// false is returned.
        /// </summary>
        private bool TryFind(string instanceId, out IMainThreadIndicatorSettings settings, out IMainThreadIndicatorGroup group, out IndicatorJson indicatorJson)
        {
            foreach (var candidateGroup in _groups)
            {
                var candidate = candidateGroup.Indicators.FirstOrDefault(i => i.InstanceId == instanceId);
                if (candidate != null)
                {
                    settings = candidate;
                    group = candidateGroup;
                    indicatorJson = _chartJsonContext.FindIndicator(instanceId);
                    return indicatorJson != null;
                }
            }

            settings = null;
            group = null;
            indicatorJson = null;
            return false;
        }

        private IIndicatorMetadata FindMetadata(string typeId)
        {
            // A type id that is not a GUID yields null, so Reload skips the indicator.
            if (!Guid.TryParse(typeId, out var typeGuid))
            {
                return null;
            }

            return _indicatorRegistry.IndicatorMetadatas.FirstOrDefault(m => m.TypeGuid == typeGuid);
        }

        /// <summary>
        /// Every metadata line gets a style; a line missing from the JSON keeps its metadata look.
        /// </summary>
        private static MainThreadIndicatorSettings CreateSettings(IndicatorJson indicatorJson, IIndicatorMetadata metadata, int parentSortOrder)
        {
            // A metadata line missing from the JSON gets the metadata colour, dash 0 and the
            // thickness. The checked conversion of the thickness throws OverflowException when it
            // is outside the int range.
            var lines = indicatorJson.GetLines();
            var lineStyles = metadata.Lines
                                     .Select(line => lines.ContainsKey(line.JsonPropertyName)
                                                 ? new KeyValuePair<string, IndicatorLineJson>(line.JsonPropertyName, lines[line.JsonPropertyName]).ToIndicatorLineStyle(metadata)
                                                 : new IndicatorLineStyle(line, line.Argb, 0, checked((int)line.Thickness)))
                                     .ToList();

            // Parameters are copied, so the settings do not share the JSON's dictionary.
            return new MainThreadIndicatorSettings(metadata,
                                                   indicatorJson.Data.IndicatorId,
                                                   new Dictionary<string, object>(indicatorJson.GetParameters()),
                                                   lineStyles,
                                                   indicatorJson.Data.Order.GetValueOrDefault(),
                                                   parentSortOrder);
        }

        /// <summary>
        /// Parameter values and line styles are copied, so published data shares no collections
        /// with the live settings.
        /// </summary>
        private static IndicatorData ToData(IMainThreadIndicatorSettings settings) =>
            new IndicatorData(settings.InstanceId,
                              settings.Metadata.TypeGuid.ToString(),
                              settings.ParameterValues.ToDictionary(p => p.Key, p => p.Value),
                              settings.LineStyles.Select(s => new IndicatorLineStyle(s.Metadata, s.Argb, s.LineDash, s.LineWidth)).ToList(),
                              settings.SortOrder);

        /// <summary>
        /// Group data lists its indicators by sort order, whatever order they are held in.
        /// </summary>
        private static IndicatorGroupData ToData(IMainThreadIndicatorGroup group) =>
            new IndicatorGroupData(group.Id, group.Indicators.OrderBy(i => i.SortOrder).Select(ToData).ToArray(), group.SortOrder, group.HeightPercentage);

        private void SaveChanges()
        {
            _chartJsonContext.SaveChart();
        }
    }
}

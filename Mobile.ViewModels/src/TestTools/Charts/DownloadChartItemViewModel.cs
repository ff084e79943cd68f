/*
 * One entry in the chart download list. It shows the chart context's name and, when clicked,
 * shares that chart's JSON file from the charts folder under the application settings directory.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using System;
using System.IO;

namespace Mobile.ViewModels.TestTools.Charts
{
	[Export(InstanceKind.ReusableSingle, typeof(IDownloadChartItemViewModel))]
	public class DownloadChartItemViewModel : ViewModel, IDownloadChartItemViewModel
	{
		readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;
		readonly IChartJsonContext _chartJsonContext;
		readonly IShareFileService _shareFileService;


		public DownloadChartItemViewModel(IChartJsonContext chartJsonContext,
											 IShareFileService shareFileService,
											 IApplicationSettingsFolderPathService applicationSettingsFolderPathService)
		{
			_chartJsonContext = chartJsonContext;
			_shareFileService = shareFileService;
			_applicationSettingsFolderPathService = applicationSettingsFolderPathService;

			// Read once at construction, so a later change to the context's name is not reflected
			// in Name.
			Name = chartJsonContext.Name;

			ClickCommand = new MobileRelayCommand(Click, default, true);
		}

		public string Name { get; }
		public IMobileCommand ClickCommand { get; }

		void Click()
		{
			// The path is settings directory, then charts, then the name plus .json; for example,
			// a chart named Main gives <settings>/charts/Main.json.
			_shareFileService.Share(Path.Combine(_applicationSettingsFolderPathService.GetSettingsDirectory(),
												 "charts",
												 _chartJsonContext.Name + ".json"));
		}

		#region IDisposable pattern

		public void Dispose()
		{
			// Disposes the click command created in the constructor.
			ClickCommand.Dispose();
		}

		#endregion
	}
}

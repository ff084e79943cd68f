using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Async;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using JetBrains.Annotations;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Base
{
	public abstract class PageViewModelBase : ViewModelWithPropagatedValidation, IPageViewModel, IAsyncInitialization
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PageViewModelBase));
		private readonly IMobileThreadSafeField<bool> _isInitialized;

		protected PageViewModelBase(IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory, ValidationMode validationMode = ValidationMode.OnPropertyChanged)
			: base(validator, validationAdapterFactory, validationMode)
		{
			// The performance mark is logged only when the field reports true, so resetting to
			// false at the start of a run logs nothing.
			_isInitialized = MobileThreadSafeFields.CreateMutable(this, false, isInitialized =>
			{
				if (isInitialized) 
				{
					_logger.Info($"{PerformanceLogMark.PageViewModelLoaded} {this}");
				}
			});
		}

		/// <summary>
		/// Analytic screen id. 
		/// </summary>
		/// <remarks>
		/// Warning: Consider using it only for sending analytic events, 
		/// in other cases MemberUtils can help.
		/// Warning: Do not use it for view model -> page name mapping.
		/// </remarks>
		public abstract string AnalyticScreenId { get; }

		/// <summary>
		/// Visual title.
		/// Empty string by default.
		/// </summary>
		public virtual string Title => string.Empty;

		public bool IsInitialized
		{
			get => _isInitialized.Get();
			protected set => _isInitialized.Set(value, nameof(IsInitialized));
		}

		/// <summary>
		/// Read on every access. Pages that do not override GetInitializationTask get an already
		/// completed task, even though IsInitialized stays false unless set.
		/// </summary>
		public Task Initialization => GetInitializationTask();

		/// <summary>
		/// Async initialization is done internally. 
		/// You can override it to extend initialization functionality.
		/// </summary>
		protected virtual Task GetInitializationTask()
		{
			return Task.FromResult<object>(null);
		}

		public override void Dispose()
		{
			_isInitialized.Dispose();
			base.Dispose();
		}
	}
}

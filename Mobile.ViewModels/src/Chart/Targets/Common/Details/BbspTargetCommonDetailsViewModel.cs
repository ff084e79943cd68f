/*
 * Exposes display text and image data for the BBSP target held by an injected target context. Each
 * property is backed by a calculated field that derives its value from the target's Data. Whenever
 * the context reports a different target or an update to the current one, all six fields are
 * refreshed. A missing target or missing data yields empty strings for the title and description,
 * null for the image and the update text, and false for WasUpdated.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Targets.Common.Details
{
	[Export(InstanceKind.InstancePerDependency, typeof(IBbspTargetCommonDetailsViewModel))]
	public class BbspTargetCommonDetailsViewModel : ViewModel, IBbspTargetCommonDetailsViewModel
	{
		private readonly ICalculatedField<string> _convictionField;
		private readonly ICalculatedField<string> _descriptionField;
		private readonly ICalculatedField<string> _descriptionUpdateField;
		private readonly IBbspHtmlCodeStyler _htmlCodeStyler;
		private readonly ICalculatedField<byte[]> _imageDataField;
		private readonly ITargetContext<IBbspTarget> _targetContext;
		private readonly ICalculatedField<string> _targetTitleField;
		private readonly ICalculatedField<bool> _wasUpdatedField;

		public BbspTargetCommonDetailsViewModel(ITargetContext<IBbspTarget> targetContext,
			IBbspHtmlCodeStyler htmlCodeStyler)
		{
			_targetContext = targetContext;
			_htmlCodeStyler = htmlCodeStyler;
			_wasUpdatedField = CalculatedFields.CreateCalculatedField(this, nameof(WasUpdated), CalculateWasUpdated);
			_targetTitleField =
				CalculatedFields.CreateCalculatedField(this, nameof(TargetTitle), CalculateTargetTitle);
			_convictionField = CalculatedFields.CreateCalculatedField(this, nameof(Conviction), CalculateConviction);
			_descriptionField = CalculatedFields.CreateCalculatedField(this, nameof(Description), CalculateDescription);
			_descriptionUpdateField = CalculatedFields.CreateCalculatedField(this, nameof(DescriptionUpdate),
				CalculateUpdateDescription);
			_imageDataField = CalculatedFields.CreateCalculatedField(this, nameof(ImageData), CalculateImageData);

			// Both events go to the same handler, so swapping the target and changing its data in
			// place refresh the same fields.
			_targetContext.TargetUpdated += UpdateTargetData;
			_targetContext.TargetChanged += UpdateTargetData;
		}

		private IBbspTarget Target => _targetContext.Target;

		public byte[] ImageData => _imageDataField.Value;

		public string TargetTitle => _targetTitleField.Value;

		public bool WasUpdated => _wasUpdatedField.Value;

		public string Conviction => _convictionField.Value;

		public string Description => _descriptionField.Value;

		public string DescriptionUpdate => _descriptionUpdateField.Value;

		private void UpdateTargetData()
		{
			_imageDataField.Refresh();
			_descriptionUpdateField.Refresh();
			_wasUpdatedField.Refresh();
			_descriptionField.Refresh();
			_targetTitleField.Refresh();
			_convictionField.Refresh();
		}

		private string CalculateDescription()
		{
			var description = Target?.Data?.Description;
			// The description can be null here; a null result from AddStyle is turned into an
			// empty string.
			return _htmlCodeStyler.AddStyle(description) ?? string.Empty;
		}

		private string CalculateConviction()
		{
			var rating = Target?.Data?.Rating;

			string ratingText;

			// A null rating, from a missing target or missing data, or any value not listed falls
			// to default and leaves ratingText null.
			switch (rating)
			{
				case BbspTargetRating.Low:
					ratingText = MobileStrings.BbspTarget_Low;
					break;

				case BbspTargetRating.Good:
					ratingText = MobileStrings.BbspTarget_Good;
					break;

				case BbspTargetRating.Strong:
					ratingText = MobileStrings.Strong;
					break;

				default:
					ratingText = null;
					break;
			}

			// string.Format writes a null argument as an empty string, so the template is still
			// returned with its slot left blank.
			var convictionText = string.Format(MobileStrings.BbspTarget_Conviction_0, ratingText);

			return convictionText;
		}

		private string CalculateTargetTitle()
		{
			return Target?.Data?.Title ?? string.Empty;
		}

		private bool CalculateWasUpdated()
		{
			// True whenever DescriptionUpdate is non-null, even if it is an empty string.
			return Target?.Data?.DescriptionUpdate != null;
		}

		private byte[] CalculateImageData()
		{
			return Target?.Data?.ImageData;
		}

		private string CalculateUpdateDescription()
		{
			return Target?.Data?.DescriptionUpdate;
		}

		/// <summary>
		/// Removes both handlers added in the constructor, so the context no longer refreshes this
		/// view model.
		/// </summary>
		public void Dispose()
		{
			_targetContext.TargetChanged -= UpdateTargetData;
			_targetContext.TargetUpdated -= UpdateTargetData;
		}
	}
}

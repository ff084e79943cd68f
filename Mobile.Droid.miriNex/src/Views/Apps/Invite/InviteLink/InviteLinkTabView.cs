/*
 * Shows an invite link for the selected product as text and as a QR code image, with a share
 * button and a product selector. The view model's LinkForQrCode is pushed one way into the
 * write-only LinkToShare property, which builds a new QR bitmap only when the value changes and
 * clears the image when the value is null or empty. While the product is loading, a progress bar
 * shows and the product title and selection arrow are hidden.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Infrastructure.Services.QrCode;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
	public class InviteLinkTabView : TabFragment<InviteLinkTabViewModel>
	{
		private string _linkToShare;

		protected override int LayoutId => Resource.Layout.InviteLink_TabView;

		private ImageView QrCodeImageView => FindViewById<ImageView>(Resource.Id.InviteLinkTabView_QrCodeImageView);

		private TextView ProductTitleTextView => FindViewById<TextView>(Resource.Id.InviteLink_Product_Title_TextView);

		private TextView ProductTypeTextView => FindViewById<TextView>(Resource.Id.InviteLink_Product_Type_TextView);

		private ImageView SelectProductArrow => FindViewById<ImageView>(Resource.Id.InviteLink_Product_SelectProductArrow);

		private TextView LinkTextView => FindViewById<TextView>(Resource.Id.InviteLinkTabView_LinkTextView);

		private Button ShareButton => FindViewById<Button>(Resource.Id.InviteLinkTabView_ShareButton);

		private SmallProgressBar ProductProgressBar => FindViewById<SmallProgressBar>(Resource.Id.InviteLink_Product_ProgressBar);

		[UsedImplicitly]
		public string LinkToShare
		{
			set
			{
				// Skips a repeated value, because each new value resolves the generator and
				// allocates a fresh bitmap.
				if (_linkToShare == value)
				{
					return;
				}

				_linkToShare = value;

				if (string.IsNullOrEmpty(value))
				{
					QrCodeImageView?.SetImageBitmap(null);
					return;
				}

				var generatedImage = GenerateQrCodeImage(value);
				QrCodeImageView?.SetImageBitmap(generatedImage);
			}
		}

		private static Bitmap GenerateQrCodeImage(string data)
		{
			// A 200 by 200 square converted with ToPixels, and the same size is passed to the
			// generator and to the bitmap.
			var width = (int)200.ToPixels();
			var height = (int)200.ToPixels();
			var qrCode = Resolver.Instance.Resolve<IQrCodeGenerator>();
			byte[] imageByteArray = qrCode.Generate(data, width, height);

			// The generator's bytes are copied straight into an ARGB_8888 bitmap, so the array
			// must hold four bytes for each of width times height pixels; for example, 400 by 400
			// pixels needs 640,000 bytes.
			var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			bitmap.CopyPixelsFromBuffer(Java.Nio.ByteBuffer.Wrap(imageByteArray));
			return bitmap;
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			ShareButton?.SetText(MobileStrings.Share, null);
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<InviteLinkTabViewModel>, InviteLinkTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Cleared before binding so the first value from the view model cannot match a stale
			// link and be skipped when bindings are created again.
			_linkToShare = null;
			bindingSet.BindOneWay(this, (v, s) => v.LinkToShare = s, vm => vm.LinkForQrCode);

			bindingSet.BindText(ProductTitleTextView, vm => vm.ProductName);
			bindingSet.BindText(ProductTypeTextView, vm => vm.ProductType);
			bindingSet.BindVisibility(ProductTypeTextView, vm => vm.ProductType, StringEmptyToInvisibleConverter.Instance);

			bindingSet.BindText(LinkTextView, vm => vm.Link);

			bindingSet.BindClick(ShareButton, vm => vm.ShareCommand);
			// Title, type and arrow all run the same command, so any of the three opens product
			// selection.
			bindingSet.BindClick(ProductTitleTextView, vm => vm.SelectProductCommand);
			bindingSet.BindClick(ProductTypeTextView, vm => vm.SelectProductCommand);
			bindingSet.BindClick(SelectProductArrow, vm => vm.SelectProductCommand);

			bindingSet.BindVisibility(ProductProgressBar, vm => vm.IsLoading);
			bindingSet.BindInvertedVisibility(ProductTitleTextView, vm => vm.IsLoading);
			bindingSet.BindInvertedVisibility(SelectProductArrow, vm => vm.IsLoading);
		}
	}
}

/*
 * Exposes a text drawing's JSON parameters as properties for colors, opacities, size, text, style
 * and magnet. Most setters write to Parameters and call RaiseSettingsChanged only when the stored
 * value changes. Opacity lives in two places: as a percent in private fields, seeded in the
 * constructor from each color's alpha, and as the alpha byte inside the color. Color setters keep
 * that alpha; opacity setters replace it.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.System;
using JetBrains.Annotations;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.Domain.Drawings.Text
{
	public sealed class MainThreadText : MainThreadDrawingBase<TextDrawingJson, TextDrawingParametersJson>, IMainThreadText
	{
		/// <summary>
		/// Percent caches, changed only by the matching opacity setter after construction.
		/// </summary>
		private int _backgroundColorOpacityPercent;
		private int _borderOpacityPercent;
		private int _textColorOpacityPercent;

		public MainThreadText([NotNull] TextDrawingJson drawingJson, [NotNull] string originalDrawingId)
			: base(drawingJson, originalDrawingId)
		{
			TopLeftPoint = new PointWithJson(drawingJson.Point.NotNull());
			
			// Converts alpha to a percent with integer division. Alpha equal to MaxAlpha gives
			// 100. A null color makes the nullable result null, so GetValueOrDefault gives 0.
			_textColorOpacityPercent = (Parameters.TextColor?.A * 100 / ArgbExtensions.MaxAlpha).GetValueOrDefault();
            _borderOpacityPercent = (Parameters.LineColor?.A * 100 / ArgbExtensions.MaxAlpha).GetValueOrDefault();
            _backgroundColorOpacityPercent = (Parameters.BackgroundColor?.A * 100 / ArgbExtensions.MaxAlpha).GetValueOrDefault();
		}

		public Argb TextArgb
		{
			// With no stored text color, returns a color with every channel set to MaxAlpha.
			get => Parameters.TextColor ?? Argb.From(ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha);
			set
			{
				// Keeps the current alpha, so picking a color never changes opacity. With no
				// stored color, the fallback's MaxAlpha is used.
				var valueWithAlpha = value.WithAlpha(TextArgb.A); 
				if (Parameters.TextColor == valueWithAlpha)
					return;

				Parameters.TextColor = valueWithAlpha;
				RaiseSettingsChanged();
			}
		}

		public Argb BorderArgb
		{
			get => Parameters.LineColor ?? Argb.From(ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha);
			set
			{
				var valueWithAlpha = value.WithAlpha(BorderArgb.A); 
				if (Parameters.LineColor == valueWithAlpha)
					return;

				Parameters.LineColor = valueWithAlpha;
				RaiseSettingsChanged();
			}
		}

		public Argb BackgroundArgb
		{
			get => Parameters.BackgroundColor ?? Argb.From(ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha, ArgbExtensions.MaxAlpha);
			set
			{
				var valueWithAlpha = value.WithAlpha(BackgroundArgb.A); 
				if (Parameters.BackgroundColor == valueWithAlpha)
					return;

				Parameters.BackgroundColor = valueWithAlpha;
				RaiseSettingsChanged();
			}
		}

		public int BorderOpacityPercent
		{
			// Reports 0 while no line color is stored, whatever the cached field holds.
			get => Parameters.LineColor != null ? _borderOpacityPercent : 0;
			set
			{
				// The early return compares with the cached field, not with the getter's result.
				if (_borderOpacityPercent == value)
					return;

				if (value < MinBorderOpacity || value > MaxBorderOpacity)
					throw new InvalidOperationException("Invalid border opacity percent");

				// Multiplying before dividing keeps small percents from truncating to zero before
				// scaling. Any remainder is dropped.
				var borderOpacityAsByte = (byte) (value * ArgbExtensions.MaxAlpha/ MaxPercents);
				// When the alpha already equals the computed byte, the method returns before
				// updating the cached percent, so the cache keeps its old value.
				if ((int?) Parameters.LineColor?.A == borderOpacityAsByte)
					return;

				_borderOpacityPercent = value;
				// BorderArgb supplies the fallback color, so setting an opacity with no line color
				// stored creates one.
				Parameters.LineColor = BorderArgb.WithAlpha(borderOpacityAsByte);
				
				RaiseSettingsChanged();
			}
		}
		
		public int MinBorderOpacity => 0;

		public int MaxBorderOpacity => MaxPercents;

		public int TextColorOpacityPercent
		{
			get => Parameters.TextColor != null ? _textColorOpacityPercent : 0;
			set
			{
				if (_textColorOpacityPercent == value)
					return;

				if (value < MinTextOpacity || value > MaxTextOpacity)
					throw new InvalidOperationException("Invalid text border opacity percent");

				// Same percent-to-alpha conversion as the border, applied to the text color.
				var borderOpacityAsByte = (byte) (value * ArgbExtensions.MaxAlpha / MaxPercents);
				if ((int?) Parameters.TextColor?.A == borderOpacityAsByte)
					return;

				_textColorOpacityPercent = value;
				Parameters.TextColor = TextArgb.WithAlpha(borderOpacityAsByte);
				
				RaiseSettingsChanged();
			}
		}

		public int MinTextOpacity => 0;

		public int MaxTextOpacity => MaxPercents;


		public int BackgroundColorOpacityPercent
		{
			get => Parameters.BackgroundColor != null ? _backgroundColorOpacityPercent : 0;
			set
			{
				if (_backgroundColorOpacityPercent == value)
					return;

				if (value < MinBackgroundOpacity || value > MaxBackgroundOpacity)
					throw new InvalidOperationException("Invalid text background color opacity percent");

				// Same conversion for the background, but the upper bound is MaxBackgroundOpacity.
				var borderOpacityAsByte = (byte) (value * ArgbExtensions.MaxAlpha / MaxPercents);
				if ((int?) Parameters.BackgroundColor?.A == borderOpacityAsByte)
					return;

				_backgroundColorOpacityPercent = value;
				Parameters.BackgroundColor = BackgroundArgb.WithAlpha(borderOpacityAsByte);
				
				RaiseSettingsChanged();
			}
		}

		public int MinBackgroundOpacity => 0;
		/// <summary>
		/// The background ceiling is MaxFillablesOpacityPercent, the same cap the triangle passes
		/// to its base, rather than MaxPercents.
		/// </summary>
		public int MaxBackgroundOpacity => MaxFillablesOpacityPercent;

		public IPoint TopLeftPoint { get; }

		public double WidthInDp
		{
			// Width is stored as a decimal, and a missing width reads as 0.
			get => Parameters.Width.ToNullableDouble().GetValueOrDefault();
			set
			{
				// Converting to decimal before comparing means a value equal to the stored one
				// raises no change.
				var decimalValue = value.ToDecimal();
				if (Parameters.Width == decimalValue)
					return;

				Parameters.Width = decimalValue;
				RaiseSettingsChanged();
			}
		}

		public double HeightInDp
		{
			get => Parameters.Height.ToNullableDouble().GetValueOrDefault();
			set
			{
				var decimalValue = value.ToDecimal();
				if (Parameters.Height == decimalValue)
					return;

				Parameters.Height = decimalValue;
				RaiseSettingsChanged();
			}
		}
		
		public string Text
		{
			// A null text reads as an empty string.
			get => Parameters.Text ?? string.Empty;
			set
			{
				if (Parameters.Text == value)
					return;

				Parameters.Text = value;
				RaiseSettingsChanged();
			}
		}

		public int TextSize
		{
			get => Parameters.FontSize;
			set
			{
				if (Parameters.FontSize == value)
					return;

				Parameters.FontSize = value;
				RaiseSettingsChanged();
			}
		}
		
		public bool IsItalic
		{
			get => Parameters.Italic;
			set
			{
				if (Parameters.Italic == value)
					return;

				Parameters.Italic = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsBold
		{
			get => Parameters.Bold;
			set
			{
				if (Parameters.Bold == value)
					return;

				Parameters.Bold = value;
				RaiseSettingsChanged();
			}
		}

		public override MagnetType MagnetType
		{
			// A missing magnet reads as the enum's default value. Unlike the other setters, this
			// one raises a change even when the value is the same.
			get => Parameters.Magnet.GetValueOrDefault(); 
			set
			{
				Parameters.Magnet = value;
				RaiseSettingsChanged();
			}
		}
	}
}

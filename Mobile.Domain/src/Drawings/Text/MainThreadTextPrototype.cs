using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Text
{
	/// <summary>
	/// A text drawing being placed, with the text style the user set last.
	/// </summary>
	public sealed class MainThreadTextPrototype : MainThreadDrawingPrototypeBase, IMainThreadText
	{
		private Argb _textArgb;
		private int _textColorOpacityPercent;
		private Argb _borderArgb;
		private int _borderOpacityPercent;
		private Argb _backgroundArgb;
		private int _backgroundColorOpacityPercent;
		private double _widthInDp;
		private double _heightInDp;
		private string _text;
		private int _textSize;
		private bool _isItalic;
		private bool _isBold;

		public MainThreadTextPrototype(string symbolName, string instanceId, MagnetType magnetType,
			Argb borderArgb, int borderOpacityPercent, Argb textArgb, int textOpacityPercent,
			Argb backgroundArgb, int backgroundOpacityPercent, int textSize)
			: base(symbolName, instanceId, magnetType)
		{
			_borderArgb = borderArgb;
			_borderOpacityPercent = borderOpacityPercent;
			_textArgb = textArgb;
			_textColorOpacityPercent = textOpacityPercent;
			_backgroundArgb = backgroundArgb;
			_backgroundColorOpacityPercent = backgroundOpacityPercent;
			_textSize = textSize;
			_text = string.Empty;
			TopLeftPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.Text;

		public IPoint TopLeftPoint { get; }

		public int MinTextOpacity => 0;
		public int MaxTextOpacity => MaxPercents;
		public int MinBorderOpacity => 0;
		public int MaxBorderOpacity => MaxPercents;
		public int MinBackgroundOpacity => 0;
		public int MaxBackgroundOpacity => MaxFillablesOpacityPercent;

		public Argb TextArgb
		{
			get => _textArgb;
			set
			{
				if (_textArgb.Equals(value))
					return;

				_textArgb = value;
				RaiseSettingsChanged();
			}
		}

		public int TextColorOpacityPercent
		{
			get => _textColorOpacityPercent;
			set
			{
				if (_textColorOpacityPercent == value)
					return;

				_textColorOpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public Argb BorderArgb
		{
			get => _borderArgb;
			set
			{
				if (_borderArgb.Equals(value))
					return;

				_borderArgb = value;
				RaiseSettingsChanged();
			}
		}

		public int BorderOpacityPercent
		{
			get => _borderOpacityPercent;
			set
			{
				if (_borderOpacityPercent == value)
					return;

				_borderOpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public Argb BackgroundArgb
		{
			get => _backgroundArgb;
			set
			{
				if (_backgroundArgb.Equals(value))
					return;

				_backgroundArgb = value;
				RaiseSettingsChanged();
			}
		}

		public int BackgroundColorOpacityPercent
		{
			get => _backgroundColorOpacityPercent;
			set
			{
				if (_backgroundColorOpacityPercent == value)
					return;

				_backgroundColorOpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public double WidthInDp
		{
			get => _widthInDp;
			set
			{
				if (_widthInDp.Equals(value))
					return;

				_widthInDp = value;
				RaiseSettingsChanged();
			}
		}

		public double HeightInDp
		{
			get => _heightInDp;
			set
			{
				if (_heightInDp.Equals(value))
					return;

				_heightInDp = value;
				RaiseSettingsChanged();
			}
		}

		public string Text
		{
			get => _text;
			set
			{
				if (_text == value)
					return;

				_text = value;
				RaiseSettingsChanged();
			}
		}

		public int TextSize
		{
			get => _textSize;
			set
			{
				if (_textSize == value)
					return;

				_textSize = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsItalic
		{
			get => _isItalic;
			set
			{
				if (_isItalic == value)
					return;

				_isItalic = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsBold
		{
			get => _isBold;
			set
			{
				if (_isBold == value)
					return;

				_isBold = value;
				RaiseSettingsChanged();
			}
		}
	}
}

using System;
using Core.Tools.System;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// No mode means no colour filter; with a mode, Argb is the filter colour.
    /// </summary>
    public readonly struct ColorFilterSettings : IEquatable<ColorFilterSettings>
    {
        public ColorFilterSettings(Argb? argb, PorterDuffMode? porterDuffMode)
        {
            Argb = argb;
            PorterDuffMode = porterDuffMode;
        }

        public Argb? Argb { get; }

        public PorterDuffMode? PorterDuffMode { get; }

        public bool Equals(ColorFilterSettings other) => Nullable.Equals(Argb, other.Argb) && PorterDuffMode == other.PorterDuffMode;

        public override bool Equals(object obj) => obj is ColorFilterSettings other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Argb, PorterDuffMode);
    }
}

/*
 * Immutable line style of color, width and dash, compared by value through Equals and the == and
 * != operators.
 */
using Core.Tools.System;

namespace Mobile.Domain.Chart;

public readonly struct LineParameters
{
	/// <summary>
	/// Width 1 and dash 0, the lowest values that ChartConstants allows.
	/// </summary>
	public static LineParameters Default { get; } = new LineParameters(Argb.From(byte.MaxValue, byte.MaxValue, (byte)0, (byte)0), 1, 0);

	public Argb Argb { get; }

	public int WidthInDiu { get; }

	public int Dash { get; }

	public LineParameters(Argb argb, int widthInDiu, int dash)
	{
		Argb = argb;
		WidthInDiu = widthInDiu;
		Dash = dash;
	}

	public static bool operator ==(LineParameters left, LineParameters right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(LineParameters left, LineParameters right)
	{
		return !left.Equals(right);
	}

	private bool Equals(LineParameters other)
	{
		if (Argb.Equals(other.Argb) && WidthInDiu == other.WidthInDiu)
		{
			return Dash == other.Dash;
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		// A null or a value of another type gives false; a boxed LineParameters is unboxed and
		// compared field by field.
		if (obj is LineParameters)
		{
			return Equals((LineParameters)obj);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Mixes the same three fields that Equals compares, each folded in with the multiplier
		// 397, so equal values always hash alike.
		return (Argb.GetHashCode() * 397 ^ WidthInDiu) * 397 ^ Dash;
	}
}

/*
 * Splits a gravity string on '|' and ORs together one GravityFlags value per known name.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>Reads a gravity as layouts write it: "center_vertical|end".</summary>
    public static class GravityFlagsParser
    {
        public static GravityFlags Parse(string value)
        {
            var gravity = GravityFlags.NoGravity;
            // Null, empty or blank input gives NoGravity rather than an error.
            if (string.IsNullOrWhiteSpace(value))
            {
                return gravity;
            }

            // Trimming the parts and dropping empty ones lets "center_vertical | end" and a
            // trailing '|' parse. "center_vertical|end" gives CenterVertical | End.
            foreach (var part in value.Split('|', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                // Names must match exactly, and case matters. Any other part, such as "Center",
                // throws ArgumentException naming that part, and no flags are returned.
                gravity |= part switch
                {
                    "left" => GravityFlags.Left,
                    "right" => GravityFlags.Right,
                    "top" => GravityFlags.Top,
                    "bottom" => GravityFlags.Bottom,
                    "start" => GravityFlags.Start,
                    "end" => GravityFlags.End,
                    "center" => GravityFlags.Center,
                    "center_vertical" => GravityFlags.CenterVertical,
                    "center_horizontal" => GravityFlags.CenterHorizontal,
                    _ => throw new ArgumentException("Unknown gravity: " + part, nameof(value))
                };
            }

            return gravity;
        }
    }
}

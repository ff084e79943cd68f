namespace Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin
{
    /// <summary>
    /// Latitude and longitude, in degrees, of a sign-in.
    /// </summary>
    public readonly struct MapCoordinate
    {
        public MapCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}

/*
 * Simple holder for the country, region and city strings of a location.
 */
namespace TorviMex.sb.SDK.TESTY
{
    class GeoLocationData
    {
        public string Country { get; set; } // Kraj
        public string Region { get; set; } // Region/województwo
        public string City { get; set; } // Miasto
    }
}

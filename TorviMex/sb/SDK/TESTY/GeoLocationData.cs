/*
 * Plain data holder for a country, region and city, all stored as strings.
 */
namespace TorviMex.sb.SDK.TESTY;

class GeoLocationData
{
    public string Country { get; set; }
    public string Region { get; set; }
    public string City { get; set; }
}

/*
 * Offers Get, which returns a one-space string, and a nested DataBoulider that pairs a name with
 * data of any type.
 */
using TorviMex.sb.SDK.Network;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TorviMex.sb.SDK.Systems;
using static TorviMex.sb.SDK.Instalize.InstalizeSBWebData;

namespace TorviMex.sb.SDK.Instalize
{
    class InstalizeSBWebData
    {
        public string Get()
        {
            return " ";
        }

        public class DataBoulider
        {
            public string Name { get; set; }
            public object Data { get; set; }
        }      
    }
}

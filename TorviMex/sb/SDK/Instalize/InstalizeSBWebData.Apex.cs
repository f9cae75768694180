/*
 * Serializes a fixed two-entry list, each entry pairing a name with a new instance of the class of
 * that name, into JSON. It then calls luaTest and returns the JSON. Any exception is reported as
 * ex6500 and gives null.
 */
using Newtonsoft.Json;
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using System;
using System.Collections.Generic;

namespace TorviMex.sb.SDK.Instalize
{
    internal partial class InstalizeSBWebData
    {
        public string Get()
        {
            try {
                var jsonFile = JsonConvert.SerializeObject(new List<DataBoulider>()
                {
                    new DataBoulider() { Name = "SetReferencesClasses", Data = new SetReferencesClasses() },
                    new DataBoulider() { Name = "EventScriptExecutionManagers", Data = new EventScriptExecutionManagers() }
                });

                // luaTest runs after serialization, so an exception from it discards the built
                // JSON and null is returned.
                luaTest();

                return jsonFile;
            }  catch(Exception e) {
                new ExceptionSBManager(new ReportExceptionArgs() { code = "ex6500", exception = e });
                return null;
            }
        }

        public class DataBoulider
        {
            public string Name { get; set; }
            public object Data { get; set; }
        }
    }
}

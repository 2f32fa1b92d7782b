using System;
using System.Diagnostics;
using System.IO;
using CommonHelper;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// Reads a configuration file and looks up the relationship of one layer.
    /// Usage: Example.exe configuration.json layerName
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Expects args[0] as the configuration file path and args[1] as the layer name; with fewer
        /// arguments indexing throws before anything is printed.
        /// </summary>
        public static void Main(string[] args)
        {
            Configuration configuration = JsonConvert.DeserializeObject<Configuration>(File.ReadAllText(args[0]));

            object jsonObject;
            // The deserialized relationship returned through jsonObject is not needed here, only
            // its text.
            string relationship = "Relationship of " + args[1] + ": " + configuration.GetRelationshipAsString(args[1], out jsonObject);
            Console.WriteLine(relationship);
            Console.WriteLine(Helper.GetPropertiesAsString(configuration));

            // Information entries reach the log only when fullLogging is set.
            Helper.WriteToApplicationLog(relationship, EventLogEntryType.Information, configuration.fullLogging);
        }
    }
}

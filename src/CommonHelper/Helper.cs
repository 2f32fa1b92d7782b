/*
 * Writes messages to the Windows Application event log and renders an object's public properties
 * as text for logging. Errors and warnings are always written, while other entry types are written
 * only when fullLogging is true. Each written message is prefixed with the add-in's title and
 * assembly version and logged under the "M-Files" source.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace CommonHelper
{
    /// <summary>
    /// Static helper class
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Write message to system's Application Log
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="type">LogEntryType type.</param>
        public static void WriteToApplicationLog(string msg, EventLogEntryType type, bool fullLogging)
        {
            if (type == EventLogEntryType.Error || type == EventLogEntryType.Warning || fullLogging)
            {
                msg = "ArcGIS Add-In for M-Files Desktop\nVersion: "+ Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\n\n" + msg;

                EventLog ApplicationEventLog = new EventLog();
                ApplicationEventLog.Source = "M-Files";

                // This id is kept for Error and for any type not matched below, such as audit
                // types when fullLogging is on.
                uint eventId = 3221487619;

                if (type == EventLogEntryType.Information)
                {
                    eventId = 262148;
                }
                else if (type == EventLogEntryType.Warning)
                {
                    eventId = 2147745797;
                }

                // Category 0 and no raw data; msg is the only insertion string.
                ApplicationEventLog.WriteEvent(new EventInstance(eventId, 0, type), null, msg);
            }
        }

        public static string GetPropertiesAsString(object objectInstance)
        {
            StringBuilder sb = new StringBuilder("Object properties: ");

            foreach (PropertyInfo property in objectInstance.GetType().GetProperties())
            {
                // Each property goes on its own line; the first one follows the "Object
                // properties: " prefix directly.
                sb.AppendLine(String.Format("{0} : {1}", property.Name, property.GetValue(objectInstance, null)));
            }

            return sb.ToString();
        }
    }
}

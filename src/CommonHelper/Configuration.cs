/*
 * Holds the add-in's settings and maps external object types to map relationships.
 * GetRelationshipAsString walks objectTypeRelationships and picks the entry whose externalType
 * equals the given layer name. If no entry matches, it falls back to a "M-Files.default" entry. It
 * returns that entry both as a JSON string and, through the out parameter, as the object itself.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonHelper
{
    /// <summary>
    /// One relationship entry, which links an external type to a webmap id and a view id;
    /// GetRelationshipAsString serializes it whole.
    /// </summary>
    public class Relationship
    {
        public string externalType;
        public string webmapId;
        public int viewId;
    }

    /// <summary>
    /// Configuration class for the add-in.
    /// </summary>
    public class Configuration
    {
        public string portalUrl { get; set; }
        public string dashboardUrl { get; set; }
        public bool fullLogging { get; set; }
        /// <summary>
        /// Defaults to true unless a value is set.
        /// </summary>
        public bool openMapAutomatically { get; set; } = true;
        public bool licenceValid { get; set; } = true;
        public List<Relationship> objectTypeRelationships { get; set; }
        public string defaultBaseMap { get; set; }
        public string defaultBaseMapScale { get; set; }
        public string clientID { get; set; }
        public string tokenEndpoint { get; set; }
        public string defaultWebMapId { get; set; }
        public string defaultWebMapPoint { get; set; }
        public string useNavigateToObj { get; set; }
        public string externalSourceType { get; set; }
        public string widgets { get; set; }
        public bool saveAuthenticationCookie { get; set; }
        public string objectIdField { get; set; }

        /// <summary>
        /// Returns webmap id and viewPoint as relationship string.
        /// </summary>
        /// <param name="layerName">Name of the layer whose relationship is looked up.</param>
        /// <returns></returns>
        public string GetRelationshipAsString(string layerName, out object jsonObject)
        {
            // Stays empty, with a null out value, when the list is null or empty or when no entry
            // is default or matches.
            string result = "";
            object selectedJsonObj = null;
            if(objectTypeRelationships != null && objectTypeRelationships.Count > 0)
            {
                foreach (Relationship rel in this.objectTypeRelationships)
                {
                    // A default entry is remembered, but the scan keeps going, so a later default
                    // replaces an earlier one and a layer match still overrides it.
                    if(rel.externalType.Equals("M-Files.default"))
                    {
                        result = JsonConvert.SerializeObject(rel);
                        selectedJsonObj = rel;
                    }
                    else if (rel.externalType.Equals(layerName))
                    {
                        // An exact layer match wins and stops the scan; for example, with
                        // [default, layerA] and layerName "layerA", the result is layerA's JSON.
                        result = JsonConvert.SerializeObject(rel);
                        selectedJsonObj = rel;
                        break;
                    }
                }
            }
            // The out value is the same Relationship instance that was serialized into result.
            jsonObject = selectedJsonObj;
            return result;
        }
    }
}

using System;

namespace LightboxCore.DM
{
    /// <summary>
    /// Its corresponding to the JSON:API description (http://jsonapi.org/format).
    /// </summary>
    public class JsonApi
    {
        /// <summary>
        /// Version of the JSON:API format used by the response, not a model version.
        /// </summary>
        public string Version { get; set; }
    }
}

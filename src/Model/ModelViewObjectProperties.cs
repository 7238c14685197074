/*
 * Holds the properties of one model object: its id, name, external id and a dynamic property bag.
 * The response type wraps a list of these under Data, next to a type string.
 */
using LightboxCore.Derivatives;
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class ModelViewObjectProperties
    {
        public int ObjectId { get; set; } = -1;
        public string Name { get; set; } = "";
        public string ExternalId { get; set; } = "";
        /// <summary>
        /// A public field rather than a property, and null until assigned.
        /// </summary>
        public DynamicDictionaryObject Properties;

    };

    public class ModelViewPropertiesResponse
    {
        public class InternalData
        {
            public string Type { get; set; } = "";
            public List<ModelViewObjectProperties> Collection { get; set; } = new List<ModelViewObjectProperties>();
        };

        public InternalData Data { get; set; }

    };

}

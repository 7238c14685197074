/*
 * Typed, versioned extension block with a schema link and an untyped data payload.
 */
using System;

namespace LightboxCore.DM
{
    public class Extension
    {
        public string Type { get; set; }
        public string Version { get; set; }
        public LinkRef Schema { get; set; }
        public object Data { get; set; }
    }
}

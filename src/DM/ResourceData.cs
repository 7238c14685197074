/*
 * Bare resource identifier: the id and type pair of a referenced resource.
 */
using System;

namespace LightboxCore.DM
{
    public class ResourceData
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }
}

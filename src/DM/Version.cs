/*
 * Top-level response that holds one version's data with its JSON:API version and self link.
 */
using System;

namespace LightboxCore.DM
{
    public class Version
    {
        public JsonApi JsonApi { get; set; }
        public ResourceLinkLinks Links { get; set; }
        public VersionData Data { get; set; }
    }
}

/*
 * One version resource, identified by type and id, with its attributes, relationships to item and
 * storage, and links.
 */
using System;

namespace LightboxCore.DM
{
    public class VersionData
    {
        public string Type { get; set; }
        public string Id { get; set; }
        public VersionDataAttributes Attributes { get; set; }
        public VersionDataRelationships Relationships { get; set; }
        public ResourceDataLinks Links { get; set; }
    }
}

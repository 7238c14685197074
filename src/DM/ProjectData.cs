/*
 * One project resource, identified by type and id, with its attributes, relationships to hub and
 * folders, and links.
 */
using System;

namespace LightboxCore.DM
{
    public class ProjectData
    {
        public string Type { get; set; }
        public string Id { get; set; }
        public ProjectDataAttributes Attributes { get; set; }
        public ProjectDataRelationships Relationships { get; set; }
        public ResourceDataLinks Links { get; set; }
    }
}

/*
 * One item resource, identified by type and id, with its attributes, relationships, and self and
 * web-view links.
 */
using System;

namespace LightboxCore.DM
{
    public class ItemData
    {
        public string Type { get; set; }
        public string Id { get; set; }
        public ItemDataAttributes Attributes { get; set; }
        public ItemDataRelationships Relationships { get; set; }
        public ResourceDataLinks Links { get; set; }
    }
}

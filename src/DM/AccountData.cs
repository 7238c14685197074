using System;

namespace LightboxCore.DM
{
    /// <summary>
    /// Holds data about a data management hub
    /// </summary>
    public class AccountData
    {
        /// <summary>
        /// Type and Id together identify the hub. Name and region are in Attributes.
        /// </summary>
        public string Type { get; set; }
        public string Id { get; set; }
        public AccountDataAttributes Attributes { get; set; }
        public AccountDataRelationships Relationships { get; set; }
        public ResourceDataLinks Links { get; set; }
    }
}

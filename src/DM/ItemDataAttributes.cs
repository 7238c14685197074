/*
 * Descriptive fields of an item: display name, creation, modification and reservation audit data,
 * visibility, extension, and its path in the project.
 */
using System;

namespace LightboxCore.DM
{
    public class ItemDataAttributes
    {
        public string DisplayName { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public string LastModifiedUserId { get; set; }
        public string LastModifiedUserName { get; set; }
        public bool Hidden { get; set; }
        public bool Reserved { get; set; }
        /// <summary>
        /// This is non-nullable like CreateTime and LastModifiedTime, so when no value is set it
        /// stays DateTime.MinValue; check Reserved rather than testing this for null.
        /// </summary>
        public DateTime ReservedTime { get; set; }
        public string ReservedUserId { get; set; }
        public string ReservedUserName { get; set; }
        public Extension Extension { get; set; }
        public string PathInProject { get; set; }
    }
}

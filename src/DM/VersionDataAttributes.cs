/*
 * File-level fields of a version: names, version number, MIME and file type, storage size, audit
 * data and extension.
 */
using System;

namespace LightboxCore.DM
{
    public class VersionDataAttributes
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// VersionNumber and StorageSize are nullable, so absent values stay null; the DateTime
        /// fields are not nullable and default to DateTime.MinValue.
        /// </summary>
        public int? VersionNumber { get; set; }
        public string MimeType { get; set; }
        public string FileType { get; set; }
        public int? StorageSize { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public string LastModifiedUserId { get; set; }
        public string LastModifiedUserName { get; set; }
        public Extension Extension { get; set; }
    }
}

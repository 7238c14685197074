/*
 * Related resources of a version: its item, references, links, storage, derivatives, thumbnails
 * and the download formats link.
 */
namespace LightboxCore.DM
{
    public class VersionDataRelationships
    {
        public ResourceItem Item { get; set; }
        public ResourceRefs Refs { get; set; }
        public ResourceLinks Links { get; set; }
        public ResourceInfo Storage { get; set; }
        public ResourceInfo Derivatives { get; set; }
        public ResourceInfo Thumbnails { get; set; }
        public ResourceDownloadFormats DownloadFormats { get; set; }
    }
}

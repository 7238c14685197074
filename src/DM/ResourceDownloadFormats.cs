/*
 * Holds the related link for a resource's download formats.
 */
namespace LightboxCore.DM
{
    public class ResourceDownloadFormats
    {
        public ResourceItemLinks Links { get; set; }
    }
}

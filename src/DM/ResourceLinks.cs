/*
 * Wraps a links object that contains only a self link.
 */
namespace LightboxCore.DM
{
    public class ResourceLinks
    {
        public ResourceLinkLinks Links { get; set; }
    }
}

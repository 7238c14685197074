/*
 * Meta block that holds a single link for a related resource.
 */
namespace LightboxCore.DM
{
    public class ResourceInfoMeta
    {
        public LinkRef Link { get; set; }
    }
}

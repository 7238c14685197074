/*
 * Relationship that holds a meta link and the referenced resource's identifier.
 */
namespace LightboxCore.DM
{
    public class ResourceInfo
    {
        public ResourceInfoMeta Meta { get; set; }
        public ResourceData Data { get; set; }
    }
}

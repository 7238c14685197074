/*
 * Relationship that holds a related link and the referenced resource's id and type.
 */
namespace LightboxCore.DM
{
    public class ResourceItem
    {
        public ResourceItemLinks Links { get; set; }
        public ResourceData Data { get; set; }
    }
}

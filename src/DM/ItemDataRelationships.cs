/*
 * Related resources of an item: parent and tip resources, the versions link, references and its
 * own links.
 */
namespace LightboxCore.DM
{
    public class ItemDataRelationships
    {
        public ResourceItem Parent { get; set; }
        public ResourceItem Tip { get; set; }
        public ResourceItemLinks Versions { get; set; }
        public ResourceRefs Refs { get; set; }
        public ResourceLinks Links { get; set; }
    }
}

/*
 * Holds only the related link of a relationship.
 */
namespace LightboxCore.DM
{
    public class ResourceItemLinks
    {
        public LinkRef Related { get; set; }
    }
}

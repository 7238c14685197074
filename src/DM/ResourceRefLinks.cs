/*
 * Self and related links for a resource's references relationship.
 */
namespace LightboxCore.DM
{
    public class ResourceRefLinks
    {
        public LinkRef Self { get; set; }
        public LinkRef Related { get; set; }
    }
}

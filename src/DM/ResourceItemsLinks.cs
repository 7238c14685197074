/*
 * Paging links for a list response: the self, first, previous and next pages.
 */
namespace LightboxCore.DM
{
    public class ResourceItemsLinks
    {
        public LinkRef Self { get; set; }
        public LinkRef First { get; set; }
        public LinkRef Prev { get; set; }
        public LinkRef Next { get; set; }
    }
}

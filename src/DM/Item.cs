/*
 * Top-level response that holds one item's data with its JSON:API version and self link.
 */
namespace LightboxCore.DM
{
    public class Item
    {
        public JsonApi JsonApi { get; set; }
        public ResourceLinkLinks Links { get; set; }
        public ItemData Data { get; set; }
    }
}

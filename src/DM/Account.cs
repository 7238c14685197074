/*
 * Top-level response that holds one hub's data record along with its JSON:API version and self
 * link.
 */
namespace LightboxCore.DM
{
    /// <summary>
    /// Based on https://forge.autodesk.com/en/docs/dm/v2/reference/http/hubs-hub_id-GET/
    /// </summary>
    public class Account
    {
        public JsonApi JsonApi { get; set; }
        public ResourceLinkLinks Links { get; set; }
        public AccountData Data { get; set; }
    }
}

/*
 * Self and web-view links attached to a resource's data record.
 */
namespace LightboxCore.DM
{
    public class ResourceDataLinks
    {
        public LinkRef Self { get; set; }
        public LinkRef WebView { get; set; }
    }
}

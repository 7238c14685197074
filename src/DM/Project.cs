/*
 * Top-level response that holds one project's data with its JSON:API version and self link.
 */
namespace LightboxCore.DM
{
    public class Project
    {
        public JsonApi JsonApi { get; set; }
        public ResourceLinkLinks Links { get; set; }
        public ProjectData Data { get; set; }
    }
}

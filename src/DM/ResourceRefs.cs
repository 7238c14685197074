/*
 * References relationship that exposes only its self and related links.
 */
namespace LightboxCore.DM
{
    public class ResourceRefs
    {
        public ResourceRefLinks Links { get; set; }
    }
}

/*
 * Connects a hub record to the related link for its projects.
 */
namespace LightboxCore.DM
{
    public class AccountDataRelationships
    {
        public ResourceItemLinks Projects { get; set; }
    }
}

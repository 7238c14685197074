/*
 * Project name, its scopes and an extension block; Scopes has no initializer, so it is null until
 * assigned.
 */
using System.Collections.Generic;

namespace LightboxCore.DM
{
    public class ProjectDataAttributes
    {
        public string Name { get; set; }
        public List<string> Scopes { get; set; }
        public Extension Extension { get; set; }
    }
}

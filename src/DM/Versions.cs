/*
 * List of version records with self, first, previous and next links for paging.
 */
using System.Collections.Generic;

namespace LightboxCore.DM
{
    public class Versions
    {
        public JsonApi JsonApi { get; set; }
        public ResourceItemsLinks Links { get; set; }
        public List<VersionData> Data { get; set; }
    }
}

/*
 * List of project records with self, first, previous and next links for paging.
 */
using System.Collections.Generic;

namespace LightboxCore.DM
{
    public class Projects
    {
        public JsonApi JsonApi { get; set; }
        public ResourceItemsLinks Links { get; set; }
        public List<ProjectData> Data { get; set; }
    }
}

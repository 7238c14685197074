namespace LightboxCore.DM
{
    public class ProjectDataRelationships
    {
        /// <summary>
        /// Hub carries both a link and identifying data. RootFolder gives the folder id.
        /// </summary>
        public ResourceItem Hub { get; set; }
        public ResourceInfo RootFolder { get; set; }
        public ResourceLinks TopFolders { get; set; } // <-- same as ResourceItem, but don't allow Data
    }
}

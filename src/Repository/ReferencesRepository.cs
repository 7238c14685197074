using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository of references, keyed by Id.
    /// </summary>
    internal class ReferencesRepository : Repository<Reference>, IReferencesRepository
    {
        public ReferencesRepository() : base(r => new Reference(r), r => r.Id, (r, nId) => r.Id = nId)
        {
        }

        public Reference FindById(int id)
        {
            return FindFirst(r => r.Id == id);
        }

        public int FindReferenceId(string RefProjectId, string RefLineageId)
        {
            Reference found = FindFirst(r => r.ProjectId == RefProjectId && r.LineageId == RefLineageId);
            return found != null ? found.Id : -1;
        }

        /// <summary>
        /// The local project's reference is the one stored with empty project and lineage ids;
        /// -1 while there is none.
        /// </summary>
        public int GetLocalReferenceId()
        {
            return FindReferenceId(string.Empty, string.Empty);
        }
    }
}

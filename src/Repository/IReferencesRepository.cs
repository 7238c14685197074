using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// Repository of version used to keep track of changes
    /// </summary>
    public interface IReferencesRepository : IRepository<Reference>, IRepositoryFindSingleById<int, Reference>
    {
        /// <summary>
        /// Finds a version id given a version urn and lineage
        /// </summary>
        /// <param name="RefProjectId"></param>
        /// <param name="RefLineageId"></param>
        /// <returns></returns>
        int FindReferenceId(string RefProjectId, string RefLineageId);
        /// <summary>
        /// This method returns the local version id, which is a constant and
        /// it is reserved as the version id used to compare against.
        /// The default constant is -1
        /// </summary>
        /// <returns></returns>
        int GetLocalReferenceId();
    }
}

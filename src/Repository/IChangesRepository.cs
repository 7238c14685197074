using System.Collections.Generic;

namespace LightboxCore.Repository
{
    using LightboxCore.Model;

    /// <summary>
    /// Defines the interface for repository of changes that will be used by the changes tracker
    /// </summary>
    public interface IChangesRepository : IRepository<ChangeInfo>
    {
        /// <summary>
        /// Finds all changes by reference
        /// </summary>
        /// <param name="nReferenceId"></param>
        /// <returns></returns>
        IEnumerable<ChangeInfo> Find(int nReferenceId);
        /// <summary>
        /// Finds a change by reference and element id
        /// </summary>
        /// <param name="nReferenceId"></param>
        /// <param name="strExternalElementId"></param>
        /// <returns></returns>
        ChangeInfo Find(int nReferenceId, string strExternalElementId);
        /// <summary>
        /// Removes a change by reference
        /// </summary>
        /// <param name="nReferenceId"></param>
        /// <returns></returns>
        bool RemoveByReference(int nReferenceId);
    }
}

/*
 * Stores changes keyed by the pair of reference id and external element id, so Update and Remove
 * find a change by that pair rather than by an id.
 */
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository of changes, keyed by reference id with external element id.
    /// </summary>
    internal class ChangesRepository : Repository<ChangeInfo>, IChangesRepository
    {
        /// <summary>
        /// setId is null, so no id is assigned on Add. The tuple key compares by value, so two
        /// changes to the same element of the same reference share a key.
        /// </summary>
        public ChangesRepository() : base(c => new ChangeInfo(c), c => (c.ReferenceId, c.ExternalId), null)
        {
        }

        public IEnumerable<ChangeInfo> Find(int nReferenceId)
        {
            return FindAll(c => c.ReferenceId == nReferenceId);
        }

        public ChangeInfo Find(int nReferenceId, string strExternalElementId)
        {
            return FindFirst(c => c.ReferenceId == nReferenceId && c.ExternalId == strExternalElementId);
        }

        public bool RemoveByReference(int nReferenceId)
        {
            // The list is materialized so that its count can tell whether anything was removed.
            List<ChangeInfo> changes = Find(nReferenceId).ToList();
            RemoveRange(changes);
            return changes.Count > 0;
        }
    }
}

using System.Collections.Generic;
using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository of element groups, keyed by Id.
    /// </summary>
    internal class ElementsGroupsRepository : Repository<ElementsGroup>, IElementsGroupsRepository
    {
        public ElementsGroupsRepository() : base(g => new ElementsGroup(g), g => g.Id, (g, nId) => g.Id = nId)
        {
        }

        public ElementsGroup FindByGroupId(int groupId)
        {
            return FindFirst(g => g.Id == groupId);
        }

        public IEnumerable<ElementsGroup> FindByElemIdAndRefId(string elemId, int referenceId)
        {
            return FindAll(g => g.ReferenceId == referenceId && g.ElementIds != null && g.ElementIds.Contains(elemId));
        }

        /// <summary>
        /// The group of that reference with exactly those element ids, as ElementsGroup's equality
        /// has it, or null.
        /// </summary>
        public ElementsGroup Find(int referenceId, SortedSet<string> elemIds)
        {
            var wanted = new ElementsGroup { ReferenceId = referenceId, ElementIds = elemIds };
            return FindFirst(g => g.Equals(wanted));
        }
    }
}

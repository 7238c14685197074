using System.Collections.Generic;

namespace LightboxCore.Repository
{
    using LightboxCore.Model;
    /// <summary>
    /// Repository of elements ids
    /// </summary>
    public interface IElementsGroupsRepository : IRepository<ElementsGroup>
    {
        /// <summary>
        /// Finds a group by id
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        ElementsGroup FindByGroupId(int groupId);
        /// <summary>
        /// Finds groups by element id and version/reference id
        /// </summary>
        /// <param name="elemId"></param>
        /// <param name="referenceId"></param>
        /// <returns></returns>
        IEnumerable<ElementsGroup> FindByElemIdAndRefId(string elemId, int referenceId);
        /// <summary>
        /// Finds a group by reference id and element collection
        /// </summary>
        /// <param name="referenceId"></param>
        /// <param name="elemIds"></param>
        /// <returns></returns>
        ElementsGroup Find(int referenceId, SortedSet<string> elemIds);
    }
}

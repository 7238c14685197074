using System;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    using LightboxCore.Model;
    /// <summary>
    /// Repository of rule sets
    /// </summary>
    public interface IRulesSetsRepository : IRepository<RulesSet>, IRepositoryFindSingleById<int, RulesSet>
    {
        /// <summary>
        /// Finds a rule set given a collection of rules
        /// </summary>
        /// <param name="rulesCollection"></param>
        /// <returns></returns>
        int FindRulesSetId(IEnumerable<Guid> rulesCollection);
    }
}

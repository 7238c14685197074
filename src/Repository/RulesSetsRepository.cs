using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository of rule sets, keyed by Id.
    /// </summary>
    internal class RulesSetsRepository : Repository<RulesSet>, IRulesSetsRepository
    {
        public RulesSetsRepository() : base(s => new RulesSet(s), s => s.Id, (s, nId) => s.Id = nId)
        {
        }

        public RulesSet FindById(int id)
        {
            return FindFirst(s => s.Id == id);
        }

        /// <summary>
        /// The id of the set holding those rules in that order, or -1.
        /// </summary>
        public int FindRulesSetId(IEnumerable<Guid> rulesCollection)
        {
            RulesSet found = FindFirst(s => s.Rules != null && s.Rules.SequenceEqual(rulesCollection));
            return found != null ? found.Id : -1;
        }
    }
}

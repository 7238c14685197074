using System.Collections.Generic;

namespace LightboxCore.Services
{
    using LightboxCore.Model;
    using LightboxCore.Repository;

    /// <summary>
    /// Interface of the repository of rules
    /// </summary>
    public interface IRulesManager
    {
        /// <summary>
        /// Returns the repository of rules
        /// </summary>
        /// <returns></returns>
        IRepository<Rule> GetRules();
        /// <summary>
        /// Returns the list of rule ids
        /// </summary>
        /// <returns></returns>
        List<System.Guid> GetRulesIds();
        /// <summary>
        /// Returns a list of rules given a trigger
        /// </summary>
        /// <param name="trigger"></param>
        /// <returns></returns>
        List<System.Guid> GetRulesByTrigger(RuleTriggerEnum trigger);
        /// <summary>
        /// Returns a rule given and id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Rule GetRuleById(System.Guid id);
    }
}

using System.Collections.Generic;

namespace LightboxCore.Services
{
    using LightboxCore.Model;
    /// <summary>
    /// Interface of the rule executor to execute rules against the changes
    /// discovered by the change tracker
    /// </summary>
    public interface IRulesExecutor
    {
        /// <summary>
        /// Executes all the rules in a given changes
        /// </summary>
        /// <param name="localProjId"></param>
        /// <param name="changes"></param>
        /// <returns></returns>
        ErrorCode ExecuteAllRules(string localProjId, ChangesStatus changes);
        /// <summary>
        /// Executes all the rules given a reference id and collection of changes
        /// </summary>
        /// <param name="localProjId"></param>
        /// <param name="nReferenceId"></param>
        /// <param name="changes"></param>
        /// <returns></returns>
        ErrorCode ExecuteAllRules(string localProjId, int nReferenceId, IEnumerable<ChangeInfo> changes);
        /// <summary>
        /// Executes all the rule given a trigger and a local element id
        /// </summary>
        /// <param name="localProjId"></param>
        /// <param name="trigger"></param>
        /// <param name="localElementId"></param>
        /// <returns></returns>
        ErrorCode ExecuteRulesByTrigger(string localProjId, RuleTriggerEnum trigger, string localElementId);
        /// <summary>
        /// Executes a given rule with an array of parameters
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="parametersArray"></param>
        /// <returns></returns>
        ErrorCode Execute(Rule rule, object[] parametersArray);
    }
}

namespace LightboxCore.Model
{
    /// <summary>
    /// Type of rules that are currently supported in the lightbox framework
    /// </summary>
    public enum RuleTypeEnum
    {
        /// <summary>
        /// NotDefined is 0, the default, and is what RuleType.GetEnum returns for unknown text.
        /// </summary>
        NotDefined,
        Addin,
        Dynamo
    }

    /// <summary>
    /// Moment where a rule needs to be triggered
    /// </summary>
    public enum RuleTriggerEnum
    {
        NotDefined,
        /// <summary>
        /// ElementModified is 1 here but 2 in ChangeTypeEnum, so match the two by name.
        /// </summary>
        ElementModified,
        ElementAdded,
        ElementDeleted
    }
}

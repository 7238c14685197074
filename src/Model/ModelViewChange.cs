namespace LightboxCore.Model
{
    /// <summary>
    /// enum to define the type of a change
    /// </summary>
    public enum ChangeTypeEnum
    {
        /// <summary>
        /// Values differ from RuleTriggerEnum: ElementAdded is 1 here but 2 there, so convert by
        /// name, never by cast.
        /// </summary>
        NotDefined,
        ElementAdded,
        ElementModified,
        ElementDeleted
    }

    /// <summary>
    /// Interface to define a validator of changes
    /// </summary>
    public interface IChangesFilter
    {
        /// <summary>
        /// Checks if the change passes the filter
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        bool Passes(ChangeInfo ci);
    }
}

/*
 * Converts between RuleTriggerEnum values and their string names in both directions, using three
 * shared constants so both switches stay in step. The round trip holds for the three defined
 * triggers. NotDefined maps to an empty string, and any unrecognized string maps back to
 * NotDefined.
 */
namespace LightboxCore.Model
{
    /// <summary>
    /// Class to handle Rule Triggers
    /// </summary>
    public static class RuleTrigger
    {
        /// <summary>
        /// Each constant is both the output of GetString and a case label that GetEnum matches, so
        /// changing one changes both directions.
        /// </summary>
        public const string ElementModifiedStr = "ElementModified";
        public const string ElementAddedStr = "ElementAdded";
        public const string ElementDeletedStr = "ElementDeleted";

        /// <summary>
        /// NotDefined, and any out-of-range value cast to the enum, falls to the default case and
        /// yields string.Empty.
        /// </summary>
        public static string GetString(RuleTriggerEnum ruleTrigger)
        {
            string strRet = string.Empty;

            switch (ruleTrigger)
            {
                case RuleTriggerEnum.ElementModified:
                    strRet = ElementModifiedStr;
                    break;

                case RuleTriggerEnum.ElementAdded:
                    strRet = ElementAddedStr;
                    break;

                case RuleTriggerEnum.ElementDeleted:
                    strRet = ElementDeletedStr;
                    break;

                default:
                    strRet = string.Empty;
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "elementmodified" yields NotDefined, and a null or
        /// empty string matches no case and also yields NotDefined.
        /// </summary>
        public static RuleTriggerEnum GetEnum(string ruleTriggerStr)
        {
            RuleTriggerEnum ruleTrigger = RuleTriggerEnum.NotDefined;

            switch (ruleTriggerStr)
            {
                case ElementModifiedStr:
                    ruleTrigger = RuleTriggerEnum.ElementModified;
                    break;

                case ElementAddedStr:
                    ruleTrigger = RuleTriggerEnum.ElementAdded;
                    break;

                case ElementDeletedStr:
                    ruleTrigger = RuleTriggerEnum.ElementDeleted;
                    break;

                default:
                    ruleTrigger = RuleTriggerEnum.NotDefined;
                    break;
            }

            return ruleTrigger;
        }
    }
}

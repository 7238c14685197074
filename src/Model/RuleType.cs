/*
 * Maps RuleTypeEnum to and from the names held in two shared constants; NotDefined or unknown
 * values give an empty string, and unmatched strings give NotDefined.
 */
namespace LightboxCore.Model
{
    /// <summary>
    /// Class to handle rule types
    /// </summary>
    public static class RuleType
    {
        public const string AddinStr = "Addin";
        public const string DynamoStr = "Dynamo";

        /// <summary>
        /// For example, RuleTypeEnum.Dynamo returns DynamoStr, while RuleTypeEnum.NotDefined
        /// returns string.Empty.
        /// </summary>
        public static string GetString(RuleTypeEnum ruleType)
        {
            string strRet = string.Empty;

            switch (ruleType)
            {
                case RuleTypeEnum.Addin:
                    strRet = AddinStr;
                    break;

                case RuleTypeEnum.Dynamo:
                    strRet = DynamoStr;
                    break;

                default:
                    strRet = string.Empty;
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Exact, case-sensitive match, so "addin", an empty string or null all return NotDefined.
        /// </summary>
        public static RuleTypeEnum GetEnum(string ruleTypeStr)
        {
            RuleTypeEnum ruleType = RuleTypeEnum.NotDefined;

            switch (ruleTypeStr)
            {
                case AddinStr:
                    ruleType = RuleTypeEnum.Addin;
                    break;

                case DynamoStr:
                    ruleType = RuleTypeEnum.Dynamo;
                    break;

                default:
                    ruleType = RuleTypeEnum.NotDefined;
                    break;
            }

            return ruleType;
        }
    }
}

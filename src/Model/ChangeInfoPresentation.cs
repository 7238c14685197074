/*
 * Pairs a change with a display name for its object. The second constructor builds a fresh change
 * that carries only the given OtgId.
 */
namespace LightboxCore.Model
{
    public class ChangeInfoPresentation
    {

        public ChangeInfo Change { get; set; }
        public string ObjectName { get; set; } = string.Empty;

        public ChangeInfoPresentation(ChangeInfo changeInfo, string objectName)
        {
            Change = changeInfo;
            ObjectName = objectName;
        }

        public ChangeInfoPresentation(int otgId, string objectName)
        {
            Change = new ChangeInfo();
            Change.OtgId = otgId;
            ObjectName = objectName;
        }
    };
}

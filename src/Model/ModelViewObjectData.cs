/*
 * Pairs an object's internal id with its name; the parameterless form leaves the id -1 and the
 * name empty.
 */
namespace LightboxCore.Model
{
    public class ModelViewObjectData
    {
        public int InternalId { get; set; } = -1;
        public string Name { get; set; } = "";        
        public ModelViewObjectData()
        {
        }

        public ModelViewObjectData(int internalId, string name)
        {
            InternalId = internalId;
            Name = name;
         }
    }
}

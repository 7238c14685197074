using System.Collections.Generic;
using System.Dynamic;

namespace LightboxCore.Derivatives
{
    /// <summary>
    /// An object whose members are kept by name in a dictionary, for properties whose shape is not
    /// fixed, such as the categories of name/value pairs in a model view properties response.
    /// </summary>
    public class DynamicDictionaryObject : DynamicObject
    {
        private readonly Dictionary<string, object> _members = new Dictionary<string, object>();

        /// <summary>
        /// Reads a member by name; an unknown name fails the dynamic read.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return _members.TryGetValue(binder.Name, out result);
        }

        /// <summary>
        /// Sets or adds a member by name.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            _members[binder.Name] = value;
            return true;
        }

        /// <summary>
        /// The names of the members set so far.
        /// </summary>
        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _members.Keys;
        }
    }
}

/*
 * Lets a change through when every view name given to the filter is among the change's views. The
 * view names are copied at construction, and each change is checked alone.
 */
using System.Collections.Generic;
using LightboxCore.Repository;

namespace LightboxCore.Model
{
    internal class ChangesForObjectsVisibleInViewsFilter : IChangesFilter
    {
        private HashSet<string> _viewNames = new HashSet<string>();

        public ChangesForObjectsVisibleInViewsFilter(string lightboxProjectId, int referenceId, HashSet<string> viewNames)
        {
            _viewNames = new HashSet<string>(viewNames);
        }

        private string GetKey(int referenceId, string id) => string.Format("{0}-{1}", referenceId, id);

        public bool Passes(ChangeInfo ci)
        {
            bool bRetVal = false;
            if (!(ci is null))
            {
                if ( _viewNames != null && ci.Views != null )
                {
                    // Filter views {"A"} pass a change in {"A", "B"}, while filter views {"A",
                    // "C"} do not. An empty filter set passes any change whose Views is not null.
                    if (_viewNames.IsSubsetOf(ci.Views))
                    {
                        bRetVal = true;
                    }
                }
                else if( _viewNames == null && ci.Views == null )
                {
                    bRetVal = true;
                }
            }
            return bRetVal;
        }
    }
}

/*
 * Describes a model's views by name, role and guid, and looks up a view's guid by its name.
 * ModelMetadataResponse wraps the same kind of view list under Data, next to a type string.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class ModelView
    {
        public string Name { get; set; } = "";
        public string Role { get; set; } = "";
        public string Guid { get; set; } = "";
    };
    public class ModelMetadata
    {
        public List<ModelView> Views { get; set; } = new List<ModelView>();

        public ModelMetadata() { }
        public ModelMetadata(List<ModelView> views) 
        {
            // A null list is replaced by an empty one, so Views starts non-null.
            Views = views != null ? views : new List<ModelView>();
        }

        /// <summary>
        /// Returns the guid of the first view whose name matches exactly, case included. With no
        /// match, or with Views null, it returns an empty string.
        /// </summary>
        public string GetViewGuid(string name)
        {
            string guidRetVal = string.Empty;

            if (Views != null)
            {
                foreach (var view in Views)
                {
                    if (String.Equals(view.Name, name))
                    {
                        guidRetVal = view.Guid;
                        break;
                    }

                }
            }
            return guidRetVal;
        }
    };

    public class ModelMetadataResponse
    {
        public class InternalData
        {
            public string Type { get; set; } = "";
            public List<ModelView> Metadata { get; set; } = new List<ModelView>();
        };

        public InternalData Data { get; set; }

    };


}

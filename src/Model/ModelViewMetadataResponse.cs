/*
 * Holds a response with a tree of view objects under Data. Each object has an id, a name and child
 * objects. Children start null rather than empty, and Data stays null until set.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class ModelViewMetadataResponse
    {
        public class ModelViewObject
        {
            public int ObjectId { get; set; } = -1;
            public string Name { get; set; } = "";
            public List<ModelViewObject> Objects { get; set; } = null;            
        };

        public class InternalData
        {
            public string Type { get; set; } = "";            
            public List<ModelViewObject> Objects { get; set; } = new List<ModelViewObject>();
        };

        public InternalData Data { get; set; } = null;
    };
}

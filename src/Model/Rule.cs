/*
 * Describes a rule: its id, name, description, type, trigger, name and value filters, an action
 * with named parameters, and a context naming an assembly and a full class name. The classes are
 * marked serializable, and the XML attributes decide how names and values appear in XML.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    [Serializable]
    public class Rule
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Trigger { get; set; }
        public List<Filter> Filters { get; set; }
        public string Action { get; set; }
        public List<ActionParameter> ActionParameters { get; set; }
        public Context Context { get; set; }

        /// <summary>
        /// Both lists start empty, so a new rule has no null lists.
        /// </summary>
        public Rule()
        {
            Filters = new List<Filter>();
            ActionParameters = new List<ActionParameter>();
        }
    }

    #region XML Data Model

    [Serializable]
    public class Context
    {
        public string Assembly { get; set; }
        public string FullClassName { get; set; }
    }

    [Serializable]
    public class Filter
    {
        /// <summary>
        /// Name is written as an XML attribute of the filter element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }
        public string Value { get; set; }
    }

    [Serializable]
    public class ActionParameter
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// Each value is written as its own repeated Value element, with no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Value")]
        public List<string> Values { get; set; }

        public ActionParameter()
        {
            Values = new List<string>();
        }
    }

    #endregion // XML Data Model
}

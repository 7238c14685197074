/*
 * Tests conversion of rule triggers and types between enums and strings, the XML round trip of
 * Rule, view lookup by name, and the equality rules of ElementsGroup, BoundingBox, Association and
 * RulesSet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LightboxCore.Model;
using Xunit;

namespace LightboxCore.Tests
{
    public class RulesAndModelsTests
    {
        [Fact]
        public void RuleTriggersAndTypesConvertByExactName()
        {
            foreach (RuleTriggerEnum trigger in new[] { RuleTriggerEnum.ElementModified, RuleTriggerEnum.ElementAdded, RuleTriggerEnum.ElementDeleted })
            {
                // Each listed trigger converts to its string and back to the same value.
                Assert.Equal(trigger, RuleTrigger.GetEnum(RuleTrigger.GetString(trigger)));
            }
            Assert.Equal("ElementAdded", RuleTrigger.GetString(RuleTriggerEnum.ElementAdded));
            Assert.Equal("", RuleTrigger.GetString(RuleTriggerEnum.NotDefined));
            // Name matching is case-sensitive. A wrong case or null gives NotDefined, and
            // NotDefined gives an empty string.
            Assert.Equal(RuleTriggerEnum.NotDefined, RuleTrigger.GetEnum("elementadded"));
            Assert.Equal(RuleTriggerEnum.NotDefined, RuleTrigger.GetEnum(null));

            Assert.Equal(RuleTypeEnum.Addin, RuleType.GetEnum(RuleType.GetString(RuleTypeEnum.Addin)));
            Assert.Equal("Dynamo", RuleType.GetString(RuleTypeEnum.Dynamo));
            Assert.Equal(RuleTypeEnum.Dynamo, RuleType.GetEnum("Dynamo"));
            Assert.Equal("", RuleType.GetString(RuleTypeEnum.NotDefined));
            // The lowercase "addin" does not match, so the result is NotDefined.
            Assert.Equal(RuleTypeEnum.NotDefined, RuleType.GetEnum("addin"));
        }

        [Fact]
        public void RuleRoundTripsThroughXml()
        {
            var rule = new Rule { Id = Guid.NewGuid(), Name = "Copy mark", Trigger = RuleTrigger.ElementModifiedStr };
            rule.Filters.Add(new Filter { Name = "Category", Value = "Walls" });
            // A collection initializer without new calls Add on the existing Values list, so
            // ActionParameter must create that list itself.
            rule.ActionParameters.Add(new ActionParameter { Name = "Params", Values = { "Mark", "Comments" } });
            var serializer = new XmlSerializer(typeof(Rule));
            var writer = new StringWriter();

            serializer.Serialize(writer, rule);
            string xml = writer.ToString();
            var read = (Rule)serializer.Deserialize(new StringReader(xml));

            // The filter name is written as an XML attribute, while action parameter values become
            // Value elements.
            Assert.Contains("<Filter Name=\"Category\">", xml);
            Assert.Contains("<Value>Mark</Value>", xml);
            Assert.Equal(rule.Id, read.Id);
            Assert.Equal(("Category", "Walls"), (read.Filters[0].Name, read.Filters[0].Value));
            Assert.Equal("Params", read.ActionParameters[0].Name);
            Assert.Equal(new[] { "Mark", "Comments" }, read.ActionParameters[0].Values);
        }

        [Fact]
        public void ViewGuidIsFoundByExactName()
        {
            var metadata = new ModelMetadata(new List<ModelView>
            {
                new ModelView { Name = "3D", Guid = "g1" },
                new ModelView { Name = "3D", Guid = "g2" },
            });

            // When two views share a name, the first one wins. The lookup is case-sensitive, and
            // an unknown name or a null view list gives an empty string.
            Assert.Equal("g1", metadata.GetViewGuid("3D"));
            Assert.Equal("", metadata.GetViewGuid("3d"));
            Assert.Equal("", new ModelMetadata(null).GetViewGuid("3D"));
        }

        [Fact]
        public void ModelsCompareByTheirOwnRules()
        {
            var group = new ElementsGroup { Id = 1, ReferenceId = 2, ElementIds = new SortedSet<string> { "a", "b" } };
            // ElementsGroup equality ignores Id and compares the reference id and the element set.
            // Two groups without element sets are equal.
            Assert.Equal(group, new ElementsGroup { Id = 5, ReferenceId = 2, ElementIds = new SortedSet<string> { "b", "a" } });
            Assert.NotEqual(group, new ElementsGroup { Id = 1, ReferenceId = 3, ElementIds = new SortedSet<string> { "a", "b" } });
            Assert.Equal(new ElementsGroup { ElementIds = null }, new ElementsGroup());

            var box = new BoundingBox(new BoundingBox.Point(1, 1, 1), new BoundingBox.Point(2, 2, 2));
            // Coordinates are compared within a tolerance: a difference of 5e-9 counts as equal,
            // while 1e-4 does not.
            Assert.Equal(box, new BoundingBox(new BoundingBox.Point(1.000000005, 1, 1), new BoundingBox.Point(2, 2, 2)));
            Assert.NotEqual(box, new BoundingBox(new BoundingBox.Point(1.0001, 1, 1), new BoundingBox.Point(2, 2, 2)));

            var association = new Association("L", 1, "E", 2, 1);
            // Association's == ignores the last constructor argument but does compare the fourth.
            Assert.True(association == new Association("L", 1, "E", 2, 9));
            Assert.False(association == new Association("L", 1, "E", 3, 1));

            Guid rule1 = Guid.NewGuid(), rule2 = Guid.NewGuid();
            var set = new RulesSet { Id = 1, Rules = new List<Guid> { rule1, rule2 } };
            var same = new RulesSet { Id = 1, Rules = new List<Guid> { rule1, rule2 } };
            // Equal rules sets also give equal hash codes, and the order of rules is part of
            // equality.
            Assert.Equal(set, same);
            Assert.Equal(set.GetHashCode(), same.GetHashCode());
            Assert.NotEqual(set, new RulesSet { Id = 1, Rules = new List<Guid> { rule2, rule1 } });
        }
    }
}

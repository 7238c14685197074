/*
 * Checks which elements count as associated under a given reference, which associations each
 * lookup returns, and how grouped associations resolve to member ids and group ids. The engine
 * keeps repositories per project for the whole process, so each test uses its own project id to
 * keep its data apart.
 */
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using Xunit;

namespace LightboxCore.Tests
{
    /// <summary>
    /// Each test lays out its own project: an external reference, the local reference that
    /// AddAssociation makes, a direct link, a link to an external group, a link to a local group
    /// and a group linked without the group flag.
    /// </summary>
    public class AssociationsRepoHelperTests
    {
        private class Layout
        {
            public string P;
            public int Ext, Local;
            public Association Direct, Grouped, LocalGrouped;
            public ElementsGroup Group;
        }

        private static Layout Build(string p)
        {
            var l = new Layout { P = p };
            // As the first reference in a fresh project, Ext is 0. AddAssociation on the next line
            // adds the local reference, which becomes 1.
            l.Ext = Engine.GetReferencesRepository(p).Add(new Reference { ProjectId = "proj", LineageId = "lin" }).Id;
            l.Direct = AssociationsRepoHelper.AddAssociation(p, new Association("L1", l.Ext, "E1", -1, 1));
            l.Local = ReferencesRepoHelper.GetLocalProjectReferenceId(p);
            var groups = Engine.GetElementsGroupsRepository(p);
            // Group ids follow the order of adding: Group is 0, localGroup 1 and unflagged 2. The
            // associations get ids 0 (Direct), 1 (Grouped), 2 (LocalGrouped) and 3.
            l.Group = groups.Add(new ElementsGroup { ReferenceId = l.Ext, ElementIds = new SortedSet<string> { "E2", "E3" } });
            l.Grouped = AssociationsRepoHelper.AddAssociation(p, new Association("L2", l.Ext, l.Group.Id.ToString(), -1, 1) { IsExternalGroup = true });
            ElementsGroup localGroup = groups.Add(new ElementsGroup { ReferenceId = l.Local, ElementIds = new SortedSet<string> { "L5", "L6" } });
            // Here the local side is the group: LocalId is the local group's id as text, and
            // IsLocalGroup marks it.
            l.LocalGrouped = AssociationsRepoHelper.AddAssociation(p, new Association(localGroup.Id.ToString(), l.Ext, "E8", -1, 1) { IsLocalGroup = true });
            ElementsGroup unflagged = groups.Add(new ElementsGroup { ReferenceId = l.Ext, ElementIds = new SortedSet<string> { "E4" } });
            // ExternalId names a real group but the flag is missing, so E4 is expected to count as
            // unassociated. It is the flag, not the id text, that decides.
            AssociationsRepoHelper.AddAssociation(p, new Association("L3", l.Ext, unflagged.Id.ToString(), -1, 1));
            return l;
        }

        [Fact]
        public void AddAssociationMakesTheLocalReferenceAndGivesAnId()
        {
            const string p = "add-association";
            // With no reference stored under empty project and lineage ids, the lookup gives -1.
            Assert.Equal(-1, ReferencesRepoHelper.GetLocalProjectReferenceId(p));

            // Reference 7 does not exist, and the call still succeeds. It makes the local
            // reference, the project's first reference with id 0, and the association also gets id
            // 0.
            Association a = AssociationsRepoHelper.AddAssociation(p, new Association("L1", 7, "E1", -1, 1));

            Assert.Equal(0, a.Id);
            Assert.Equal(0, ReferencesRepoHelper.GetLocalProjectReferenceId(p));
            Assert.Equal(1, AssociationsRepoHelper.AddAssociation(p, new Association("L2", 7, "E2", -1, 1)).Id);
            // The second association reuses the local reference, so the project still holds one
            // reference.
            Assert.Single(Engine.GetReferencesRepository(p));
        }

        [Fact]
        public void AssociationsAreFoundDirectlyByLocalIdAndThroughFlaggedGroups()
        {
            Layout l = Build("association-queries");
            string p = l.P;

            Assert.True(AssociationsRepoHelper.HasAnyAssociation(p, "E1", l.Ext));
            Assert.True(AssociationsRepoHelper.HasAnyAssociation(p, "E3", l.Ext));
            Assert.False(AssociationsRepoHelper.HasAnyAssociation(p, "E4", l.Ext));
            // An element is looked up under the side its reference names: L1 is associated under
            // Local but not under Ext, and the unknown reference 99 matches nothing.
            Assert.True(AssociationsRepoHelper.HasAnyAssociation(p, "L1", l.Local));
            Assert.False(AssociationsRepoHelper.HasAnyAssociation(p, "L1", l.Ext));
            Assert.True(AssociationsRepoHelper.HasAnyAssociation(p, "L5", l.Local));
            Assert.False(AssociationsRepoHelper.HasAnyAssociation(p, "E1", 99));

            Assert.Equal(new[] { l.Direct }, AssociationsRepoHelper.GetAssociations(p, "E1", l.Ext));
            Assert.Equal(new[] { l.Grouped }, AssociationsRepoHelper.GetAssociations(p, "E2", l.Ext));
            Assert.Empty(AssociationsRepoHelper.GetAssociations(p, "E4", l.Ext));
            Assert.Equal(new[] { l.LocalGrouped }, AssociationsRepoHelper.GetAssociations(p, "L6", l.Local));
            Assert.Empty(AssociationsRepoHelper.GetAssociations(p, "L1", l.Ext));
            Assert.Empty(AssociationsRepoHelper.GetAssociations(p, "E1", 99));

            // Lookup by local id takes no reference, and for L5 it resolves through the local
            // group.
            Assert.Equal(new[] { l.Direct }, AssociationsRepoHelper.GetAssociationsByLocal(p, "L1"));
            Assert.Equal(new[] { l.LocalGrouped }, AssociationsRepoHelper.GetAssociationsByLocal(p, "L5"));
            Assert.Equal(new[] { l.Grouped }, AssociationsRepoHelper.GetAssociationsByExternal(p, "E3", l.Ext));
            Assert.Empty(AssociationsRepoHelper.GetAssociationsByExternal(p, "E4", l.Ext));
            Assert.Empty(AssociationsRepoHelper.GetAssociationsByExternal(p, "E1", 99));
        }

        [Fact]
        public void ElementsOfPlainAndGroupedAssociationsAreResolved()
        {
            Layout l = Build("association-elements");
            string p = l.P;

            AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(p, l.Direct, out var localIds, out var externalIds);
            Assert.Equal(new[] { "L1" }, localIds);
            Assert.Equal(new[] { "E1" }, externalIds);
            AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(p, l.Grouped, out localIds, out externalIds);
            Assert.Equal(new[] { "L2" }, localIds);
            // The order of the group members is not fixed, so they are sorted before comparing.
            Assert.Equal(new[] { "E2", "E3" }, externalIds.OrderBy(x => x));
            AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(p, l.LocalGrouped, out localIds, out externalIds);
            Assert.Equal(new[] { "L5", "L6" }, localIds.OrderBy(x => x));

            Assert.True(AssociationsRepoHelper.ElementIsLocalInAssociation(p, l.Direct, "L1", l.Local));
            Assert.False(AssociationsRepoHelper.ElementIsLocalInAssociation(p, l.Direct, "L1", l.Ext));
            Assert.True(AssociationsRepoHelper.ElementIsLocalInAssociation(p, l.LocalGrouped, "L6", l.Local));
            Assert.True(AssociationsRepoHelper.ElementIsExternalInAssociation(p, l.Grouped, "E3", l.Ext));
            Assert.False(AssociationsRepoHelper.ElementIsExternalInAssociation(p, l.Grouped, "E1", l.Ext));
            Assert.True(AssociationsRepoHelper.ElementIsExternalInAssociation(p, l.Direct, "E1", l.Ext));

            Assert.Equal(l.Group.Id, AssociationsRepoHelper.ElementsGroupForElementInAssociation(p, l.Grouped, "E2", l.Ext));
            Assert.Equal(-1, AssociationsRepoHelper.ElementsGroupForElementInAssociation(p, l.Direct, "E1", l.Ext));
            // For a local-group association, the group id is the parsed LocalId (1 here). Asked
            // under the external reference, the same element gives -1.
            Assert.Equal(int.Parse(l.LocalGrouped.LocalId), AssociationsRepoHelper.ElementsGroupForElementInAssociation(p, l.LocalGrouped, "L5", l.Local));
            Assert.Equal(-1, AssociationsRepoHelper.ElementsGroupForElementInAssociation(p, l.LocalGrouped, "L5", l.Ext));
        }

        [Fact]
        public void AssociatedObjectsFilterPassesAdditionsAndAssociatedElements()
        {
            Layout l = Build("associated-filter");

            var filter = new ChangesForAssociatedObjectsFilter(l.P, l.Ext);

            // E9 is added and passes although nothing links it. E7 is only modified and has no
            // association, so it fails.
            Assert.True(filter.Passes(new ChangeInfo(l.Ext, 1, "E9", 1, null, ChangeTypeEnum.ElementAdded)));
            Assert.True(filter.Passes(new ChangeInfo(l.Ext, 2, "E1", 1, 1, ChangeTypeEnum.ElementModified)));
            Assert.False(filter.Passes(new ChangeInfo(l.Ext, 3, "E7", 1, 1, ChangeTypeEnum.ElementModified)));
        }
    }
}

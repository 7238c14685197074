/*
 * Tests that Engine keeps one repository per project id and entity type, rejects blank ids, and
 * that the reference, association, group, rules set and change repositories look up, update,
 * remove and raise events as asserted. Each test gets repositories from Engine and fills them
 * through Add or AddRange before checking lookups. The third test attaches event handlers before
 * it changes the repository, so that every event is recorded. Because repositories outlive a test,
 * anything added earlier under a project id is still there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using LightboxCore.Repository;
using Xunit;

namespace LightboxCore.Tests
{
    /// <summary>
    /// Engine is process-wide, so each test works on a project id of its own.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void EngineHandsOutOneRepositoryPerProjectAndCloseProjectEmptiesIt()
        {
            // Whitespace, null and empty ids each throw ArgumentException, for GetRepository,
            // GetReferencesRepository and CloseProject alike.
            Assert.Throws<ArgumentException>(() => Engine.GetRepository<Reference>(" "));
            Assert.Throws<ArgumentException>(() => Engine.GetReferencesRepository(null));
            Assert.Throws<ArgumentException>(() => Engine.CloseProject(""));

            IReferencesRepository refs = Engine.GetReferencesRepository("engine-a");
            // The same id returns the same instance, so contents persist across calls.
            Assert.Same(refs, Engine.GetReferencesRepository("engine-a"));
            refs.Add(new Reference { ProjectId = "p", LineageId = "l" });
            // Contents are separate per project id: the reference added under engine-a is not seen
            // under engine-b.
            Assert.Empty(Engine.GetReferencesRepository("engine-b"));
            // A repository of a plain type such as string is also kept per project, so the test
            // also checks that CloseProject clears it.
            Engine.GetRepository<string>("engine-a").Add("plain");

            Engine.CloseProject("engine-a");
            Assert.Empty(Engine.GetReferencesRepository("engine-a"));
            Assert.Empty(Engine.GetRepository<string>("engine-a"));
        }

        [Fact]
        public void LocalReferenceIsMadeOnceAndFound()
        {
            const string p = "references-helper";
            // With no local reference stored yet, the helper reports -1.
            Assert.Equal(-1, ReferencesRepoHelper.GetLocalProjectReferenceId(p));
            Engine.GetReferencesRepository(p).Add(new Reference { ProjectId = "proj", LineageId = "lin" });

            // A second call for the local project returns the existing reference instead of adding
            // another. That is why the count below is 2: one reference added directly and one
            // local.
            Reference local = ReferencesRepoHelper.AddReferenceForLocalProject(p);
            Assert.Equal(local.Id, ReferencesRepoHelper.AddReferenceForLocalProject(p).Id);
            Assert.Equal(local.Id, ReferencesRepoHelper.GetLocalProjectReferenceId(p));
            Assert.Equal(local, ReferencesRepoHelper.FindReference(p, local.Id));
            Assert.Equal(2, Engine.GetReferencesRepository(p).Count());
            // No reference has id -1, so FindReference returns null.
            Assert.Null(ReferencesRepoHelper.FindReference(p, -1));
        }

        [Fact]
        public void RepositoriesFindUpdateRemoveAndRaiseEventsOnCopies()
        {
            const string p = "repositories";
            IReferencesRepository refs = Engine.GetReferencesRepository(p);
            Reference r0 = refs.Add(new Reference { ProjectId = "proj", LineageId = "lin" });
            Reference r1 = refs.Add(new Reference { ProjectId = "proj", LineageId = "other" });
            // Ids are given out from 0 in the order entities are added.
            Assert.Equal(new[] { 0, 1 }, new[] { r0.Id, r1.Id });
            Assert.Equal(1, refs.FindReferenceId("proj", "other"));
            Assert.Equal(-1, refs.FindReferenceId("proj", "none"));
            // Neither reference counts as local here, so the result is -1.
            Assert.Equal(-1, refs.GetLocalReferenceId());

            // What is handed out is a copy until Update.
            r1.LastKnownVersion = 5;
            // r1 was changed only locally, so the stored entity still reads -1.
            Assert.Equal(-1, refs.FindById(1).LastKnownVersion);
            // Changing an enumerated item does not change the stored entity either.
            refs.First().ProjectId = "changed";
            Assert.Equal("proj", refs.FindById(0).ProjectId);
            Assert.True(refs.Update(r1));
            Assert.Equal(5, refs.FindById(1).LastKnownVersion);
            // Update returns false for an id that is not stored, and Remove returns false once r0
            // is already gone.
            Assert.False(refs.Update(new Reference { Id = 9 }));
            Assert.True(refs.Remove(r0));
            Assert.False(refs.Remove(r0));
            Assert.Null(refs.FindById(0));

            IAssociationsRepository assocs = Engine.GetAssociationsRepository(p);
            var added = new List<RepositoryModifiedEventArgs<Association>>();
            var removed = new List<RepositoryModifiedEventArgs<Association>>();
            var modified = new List<RepositoryEntityModifiedArgs<Association>>();
            assocs.EntitiesAdded += (s, e) => added.Add(e);
            assocs.EntitiesRemoved += (s, e) => removed.Add(e);
            assocs.EntitiesModified += (s, e) => modified.Add(e);
            // AddRange raises EntitiesAdded once with both entities, not once per entity.
            assocs.AddRange(new[] { new Association("L1", 1, "E1", 3, 1), new Association("L2", 2, "E2", 4, 1) });
            Assert.Equal(new[] { "L1", "L2" }, added.Single().Entities.Select(a => a.LocalId));
            // Only L1 was built with 3 as its fourth argument, so it is the single match; E2 is
            // the only one with 2 as its second argument.
            Association a0 = assocs.FindByRulesSetId(3).Single();
            Assert.Equal("E2", assocs.FindByExternalReferenceId(2).Single().ExternalId);
            // E1 was stored with external reference 1, so a lookup under reference 2 finds
            // nothing.
            Assert.Empty(assocs.FindByExternalId(2, "E1"));
            a0.LocalId = "L9";
            assocs.Update(a0);
            // EntitiesModified carries both the stored value before Update and the new one.
            Assert.Equal(("L1", "L9"), (modified.Single().Old.LocalId, modified.Single().New.LocalId));
            // ToList copies the entries into a list first; RemoveRange then raises a single
            // EntitiesRemoved event for both.
            assocs.RemoveRange(assocs.ToList());
            Assert.Equal(2, removed.Single().Entities.Count());
            Assert.Empty(assocs);

            IElementsGroupsRepository groups = Engine.GetElementsGroupsRepository(p);
            ElementsGroup g = groups.Add(new ElementsGroup { ReferenceId = 1, ElementIds = new SortedSet<string> { "a", "b" } });
            Assert.Equal(g, groups.FindByGroupId(g.Id));
            // Matching uses the reference id and the exact set of element ids. Insertion order
            // does not matter, but the subset {"a"} does not match.
            Assert.Equal(g.Id, groups.Find(1, new SortedSet<string> { "b", "a" }).Id);
            Assert.Null(groups.Find(1, new SortedSet<string> { "a" }));
            // No group has reference id 2, so the result is empty.
            Assert.Empty(groups.FindByElemIdAndRefId("a", 2));

            IRulesSetsRepository sets = Engine.GetRulesSetRepository(p);
            Guid rule1 = Guid.NewGuid(), rule2 = Guid.NewGuid();
            RulesSet set = sets.Add(new RulesSet { Rules = new List<Guid> { rule1, rule2 } });
            Assert.Equal(set.Id, sets.FindRulesSetId(new[] { rule1, rule2 }));
            // The order of rules matters: the same rules reversed are not found.
            Assert.Equal(-1, sets.FindRulesSetId(new[] { rule2, rule1 }));
            Assert.Equal(set, sets.FindById(set.Id));

            IChangesRepository changes = Engine.GetChangesRepository(p);
            changes.AddRange(new[]
            {
                new ChangeInfo(1, 10, "E1", 1, 0, ChangeTypeEnum.ElementModified),
                new ChangeInfo(1, 11, "E2", 1, 0, ChangeTypeEnum.ElementAdded),
                new ChangeInfo(2, 10, "E1", 1, 0, ChangeTypeEnum.ElementDeleted),
            });
            // Find uses the first constructor argument and the element id, so (2, "E1") picks the
            // third change.
            Assert.Equal(ChangeTypeEnum.ElementDeleted, changes.Find(2, "E1").ChangeType);
            Assert.Null(changes.Find(2, "E2"));
            // Update replaces the stored change with the same reference and element, here changing
            // its type to ElementDeleted.
            Assert.True(changes.Update(new ChangeInfo(1, 10, "E1", 1, 0, ChangeTypeEnum.ElementDeleted)));
            Assert.Equal(ChangeTypeEnum.ElementDeleted, changes.Find(1, "E1").ChangeType);
            // Both changes for reference 1 are dropped, leaving the one for reference 2. A second
            // call finds nothing and returns false.
            Assert.True(changes.RemoveByReference(1));
            Assert.False(changes.RemoveByReference(1));
            Assert.Single(changes);
        }
    }
}

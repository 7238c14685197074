/*
 * Covers three things: how a status takes in batches of changes in version order, how two changes
 * to one element merge and compare by content, and how change trees are built from the model view
 * hierarchy and merged. The helpers make changes under reference 1 with a fixed pair of version
 * arguments, so each case differs only in element, type, OtgId and property values.
 */
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using Xunit;

namespace LightboxCore.Tests
{
    public class ChangesTests
    {
        /// <summary>
        /// OtgId defaults to 0, which the tree tests replace with the ids of model view objects.
        /// </summary>
        private static ChangeInfo Change(string extId, ChangeTypeEnum type, int otgId = 0)
        {
            return new ChangeInfo(1, otgId, extId, 2, 1, type);
        }

        private static ChangeInfo Modified(string extId, string oldValue, string newValue)
        {
            ChangeInfo ci = Change(extId, ChangeTypeEnum.ElementModified);
            ci.AddPropertyChange("Dimensions", "Length", oldValue, newValue);
            return ci;
        }

        private static Changes Batch(int nPrev, int nCurr, params ChangeInfo[] changes)
        {
            // The first argument is the reference, fixed to 1 to match the status built below.
            return new Changes(1, nCurr, nPrev) { ElementChanges = changes.ToList() };
        }

        [Fact]
        public void ChangesStatusMergesBatchesInVersionOrder()
        {
            var status = new ChangesStatus(1, 1);
            // This batch differs from an accepted one only in its first argument, 2 rather than
            // the status's 1, and it is rejected.
            Assert.False(status.Merge(new Changes(2, 2, 1) { ElementChanges = { Change("A", ChangeTypeEnum.ElementAdded) } }));
            // The previous version 0 does not match the last known version 1, so the batch is
            // refused and nothing is recorded.
            Assert.False(status.Merge(Batch(0, 2, Change("A", ChangeTypeEnum.ElementAdded))));
            Assert.Empty(status.AddedElements);
            Assert.Equal(1, status.LastKnownVersion);

            ChangeInfo firstA = Modified("A", "1", "2");
            Assert.True(status.Merge(Batch(1, 2, Change("N", ChangeTypeEnum.ElementAdded), Change("X", ChangeTypeEnum.ElementAdded),
                                           firstA, Modified("D", "1", "2"), Modified("M", "a", "b"))));
            Assert.Equal(2, status.LastKnownVersion);
            // The copy is a snapshot; the asserts at the end expect it to stay unchanged by the
            // next merge.
            ChangesStatus copy = status.Copy();

            // Traced: N was added and is now deleted, so it drops out entirely. D was modified and
            // is now deleted, so it is listed as deleted. A is modified again and keeps old 1 with
            // new 3. X is still added, Y is newly added, and M stays modified.
            Assert.True(status.Merge(Batch(2, 3, Change("N", ChangeTypeEnum.ElementDeleted), Change("D", ChangeTypeEnum.ElementDeleted),
                                           Modified("A", "2", "3"), Modified("X", "1", "2"), Change("Y", ChangeTypeEnum.ElementAdded))));

            Assert.Equal(3, status.LastKnownVersion);
            Assert.Equal(new[] { "X", "Y" }, status.AddedElements.OrderBy(x => x));
            Assert.Equal(new[] { "A", "M" }, status.ModifiedElements.Keys.OrderBy(x => x));
            Assert.Equal(new[] { "D" }, status.DeletedElements.Keys);
            ChangeInfo.PropertyOldNewMap length = status.ModifiedElements["A"].PropertiesChanges.Values.Single();
            Assert.Equal(("1", "3"), (length.oldValue, length.newValue));
            // Neither the snapshot nor the first ChangeInfo given to Merge is expected to pick up
            // the later value.
            foreach (ChangeInfo earlierA in new[] { copy.ModifiedElements["A"], firstA })
            {
                length = earlierA.PropertiesChanges.Values.Single();
                Assert.Equal(("1", "2"), (length.oldValue, length.newValue));
            }
            Assert.Equal(new[] { "N", "X" }, copy.AddedElements.OrderBy(x => x));
            Assert.Empty(copy.DeletedElements);
        }

        [Fact]
        public void ChangeInfoMergesModificationsAndComparesByContent()
        {
            var box1 = new BoundingBox(new BoundingBox.Point(0, 0, 0), new BoundingBox.Point(1, 1, 1));
            var box2 = new BoundingBox(new BoundingBox.Point(0, 0, 0), new BoundingBox.Point(2, 2, 2));
            var box3 = new BoundingBox(new BoundingBox.Point(0, 0, 0), new BoundingBox.Point(3, 3, 3));
            ChangeInfo first = Modified("A", "1", "2");
            first.GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(box1, box2);
            first.SetViews(new HashSet<string> { "3D" });
            ChangeInfo second = Modified("A", "2", "3");
            second.AddPropertyChange("Identity", "Mark", "W1", "W2");
            second.GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(box2, box3);
            second.SetViews(new HashSet<string> { "Plan" });

            // Only two modifications merge. Added with modified, and modified with deleted, are
            // both refused.
            Assert.False(Change("A", ChangeTypeEnum.ElementAdded).Merge(second));
            Assert.False(first.Merge(Change("A", ChangeTypeEnum.ElementDeleted)));
            // The merged geometry runs from the first change's start box to the second's end box,
            // and the later views replace the earlier ones. Each property keeps its earliest old
            // value, and the two property sets are joined, giving two entries.
            Assert.True(first.Merge(second));
            Assert.Same(box1, first.GeomChange.Value.Key);
            Assert.Same(box3, first.GeomChange.Value.Value);
            Assert.Equal(new[] { "Plan" }, first.Views);
            Assert.Equal("1", first.PropertiesChanges[ChangeInfo.GetPropertyChangesKey("Dimensions", "Length")].oldValue);
            Assert.Equal(2, first.PropertiesChanges.Count);

            Assert.Equal(first, new ChangeInfo(first));
            ChangeInfo reordered = Change("A", ChangeTypeEnum.ElementModified);
            reordered.GeomChange = second.GeomChange;
            reordered.SetViews(new HashSet<string> { "Plan" });
            reordered.AddPropertyChange("Identity", "Mark", "W1", "W2");
            reordered.AddPropertyChange("Dimensions", "Length", "2", "3");
            // Equality compares content, not the order in which properties were added, but
            // differing views make two changes unequal.
            Assert.True(second == reordered);
            reordered.SetViews(new HashSet<string> { "3D" });
            Assert.NotEqual(second, reordered);
        }

        [Fact]
        public void PresentationTreesFollowTheModelViewHierarchy()
        {
            var root = new TreeNode<ModelViewObjectData>(new ModelViewObjectData(1, "Walls (12)"));
            root.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(2, "Wall A")));
            root.Children[0].Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(5, "Layer")));
            root.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(3, "Wall B")));
            root.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(4, "Wall C")));
            var cis = new List<ChangeInfo> { Change("b", ChangeTypeEnum.ElementModified, 3), Change("a", ChangeTypeEnum.ElementAdded, 2), Change("l", ChangeTypeEnum.ElementModified, 5), Change("z", ChangeTypeEnum.ElementDeleted, 9) };

            // The changes carry OtgIds 3, 2, 5 and 9 against the model's 1 to 5. Matched changes
            // sit under their model nodes in model order, and Wall C (4) has no change and is left
            // out. The change with OtgId 9 has no node, so it is the only one left in cis.
            List<Tree<ChangeInfoPresentation>> trees = ChangesPresentationHelper.BuildChangedObjectsHierarchyList(cis, new List<Tree<ModelViewObjectData>> { new Tree<ModelViewObjectData>(root) });

            Tree<ChangeInfoPresentation> tree = Assert.Single(trees);
            // The count suffix of the model name is dropped.
            Assert.Equal("Walls", tree.Root.Data.ObjectName);
            Assert.Equal(1, tree.Root.Data.Change.OtgId);
            Assert.Equal(new[] { "Wall A", "Wall B" }, tree.Root.Children.Select(n => n.Data.ObjectName));
            Assert.Equal("Layer", Assert.Single(tree.Root.Children[0].Children).Data.ObjectName);
            Assert.Equal("z", Assert.Single(cis).ExternalId);

            var others = new List<Tree<ChangeInfoPresentation>>
            {
                Tree("Walls", Leaf("Wall C", 4), Leaf("Wall A", 2), Leaf("Wall B", 3, Leaf("Stud", 6))),
                Tree("Doors", Leaf("Door", 7)),
            };
            // The Walls trees are joined into one: Wall C and Stud are added, Wall A and Wall B
            // are not repeated, and Doors is appended as a second tree. The result lists Wall A, B
            // and C even though the other list puts Wall C first.
            ChangesPresentationHelper.MergeChangedObjectsTreeLists(trees, others);
            Assert.Equal(new[] { "Walls", "Doors" }, trees.Select(t => t.Root.Data.ObjectName));
            Assert.Equal(new[] { "Wall A", "Wall B", "Wall C" }, trees[0].Root.Children.Select(n => n.Data.ObjectName));
            Assert.Equal("Stud", Assert.Single(trees[0].Root.Children[1].Children).Data.ObjectName);

            Assert.Equal("added", ChangesPresentationHelper.GetChangeType(ChangeTypeEnum.ElementAdded));
            Assert.Equal("modified", ChangesPresentationHelper.GetChangeType(ChangeTypeEnum.ElementModified));
            Assert.Equal("deleted", ChangesPresentationHelper.GetChangeType(ChangeTypeEnum.ElementDeleted));
            // NotDefined has no name, so it gives an empty string.
            Assert.Equal("", ChangesPresentationHelper.GetChangeType(ChangeTypeEnum.NotDefined));
        }

        private static TreeNode<ChangeInfoPresentation> Leaf(string name, int otgId, params TreeNode<ChangeInfoPresentation>[] children)
        {
            var node = new TreeNode<ChangeInfoPresentation>(new ChangeInfoPresentation(Change(name, ChangeTypeEnum.ElementModified, otgId), name));
            node.Children.AddRange(children);
            return node;
        }

        private static Tree<ChangeInfoPresentation> Tree(string name, params TreeNode<ChangeInfoPresentation>[] children)
        {
            var node = new TreeNode<ChangeInfoPresentation>(new ChangeInfoPresentation(0, name));
            node.Children.AddRange(children);
            return new Tree<ChangeInfoPresentation>(node);
        }
    }
}

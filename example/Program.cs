// Links local elements to the elements of an external model, asks which elements are linked, and
// lays the model's changes out as a tree.
using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore;
using LightboxCore.Model;

// The engine keeps repositories per project id for the whole process, so this id decides which
// data the calls below share.
const string project = "example-project";

// Add stores a copy and returns another copy that carries the assigned id, so the code keeps the
// returned object and not the one it built. In a new project this first reference gets Id 0.
Reference external = Engine.GetReferencesRepository(project).Add(new Reference { ProjectId = "b.design", LineageId = "urn:walls" });
// The group belongs to the external reference and holds two of its element ids; as the project's
// first group it gets Id 0.
ElementsGroup group = Engine.GetElementsGroupsRepository(project).Add(new ElementsGroup { ReferenceId = external.Id, ElementIds = new SortedSet<string> { "wall-2", "wall-3" } });
AssociationsRepoHelper.AddAssociation(project, new Association("local-1", external.Id, "wall-1", -1, 1));
// ExternalId holds the group's id as text, and IsExternalGroup is what makes lookups resolve it to
// the group's members.
Association grouped = AssociationsRepoHelper.AddAssociation(project, new Association("local-2", external.Id, group.Id.ToString(), -1, 1) { IsExternalGroup = true });

// wall-3 has no direct link but is a member of the flagged group, so this is expected to print
// True.
Console.WriteLine($"HasAnyAssociation(wall-3): {AssociationsRepoHelper.HasAnyAssociation(project, "wall-3", external.Id)}");
// The match is the grouped association, so its ExternalId is the group id, hence the "group"
// label.
Console.WriteLine($"GetAssociations(wall-3): {string.Join(", ", AssociationsRepoHelper.GetAssociations(project, "wall-3", external.Id).Select(a => $"#{a.Id} {a.LocalId} -> group {a.ExternalId}"))}");
// For the grouped association this gives local-2 on one side and the group's members wall-2 and
// wall-3 on the other, in no fixed order.
AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(project, grouped, out var localIds, out var externalIds);
Console.WriteLine($"Association #{grouped.Id} links [{string.Join(", ", localIds)}] to [{string.Join(", ", externalIds)}]");
// This prints the id of the group through which wall-3 belongs to the association, or -1 when it
// has none.
Console.WriteLine($"ElementsGroupForElementInAssociation(wall-3): {AssociationsRepoHelper.ElementsGroupForElementInAssociation(project, grouped, "wall-3", external.Id)}");

// The second argument is the OtgId; 11, 12 and 13 match the ModelViewObjectData ids below, which
// is how each change finds its node in the tree.
var changes = new List<ChangeInfo>
{
    new ChangeInfo(external.Id, 11, "wall-1", 2, 1, ChangeTypeEnum.ElementModified),
    new ChangeInfo(external.Id, 12, "door-1", 2, 1, ChangeTypeEnum.ElementModified),
    new ChangeInfo(external.Id, 13, "wall-4", 2, null, ChangeTypeEnum.ElementAdded),
};
// Added elements pass whether or not they are linked, and other changes pass only when their
// element is associated: wall-1 passes, door-1 fails and wall-4 passes.
var filter = new ChangesForAssociatedObjectsFilter(project, external.Id);
foreach (ChangeInfo ci in changes)
{
    Console.WriteLine($"{ci.ExternalId} {ChangesPresentationHelper.GetChangeType(ci.ChangeType)}: passes the filter: {filter.Passes(ci)}");
}

var walls = new TreeNode<ModelViewObjectData>(new ModelViewObjectData(10, "Walls (3)"));
walls.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(11, "Basic Wall [wall-1]")));
walls.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(13, "Basic Wall [wall-4]")));
var doors = new TreeNode<ModelViewObjectData>(new ModelViewObjectData(20, "Doors (1)"));
doors.Children.Add(new TreeNode<ModelViewObjectData>(new ModelViewObjectData(12, "Single Door [door-1]")));
var model = new List<Tree<ModelViewObjectData>> { new Tree<ModelViewObjectData>(walls), new Tree<ModelViewObjectData>(doors) };

Console.WriteLine("Changed objects:");
// Each matched change is placed under its model node, and model nodes with no change are left out.
foreach (Tree<ChangeInfoPresentation> tree in ChangesPresentationHelper.BuildChangedObjectsHierarchyList(changes, model))
{
    Print(tree.Root, "  ");
}

// Prints depth first, indenting each level by two more spaces.
static void Print(TreeNode<ChangeInfoPresentation> node, string indent)
{
    string change = ChangesPresentationHelper.GetChangeType(node.Data.Change.ChangeType);
    // A node whose change type has no name, such as a category node, is printed without
    // parentheses.
    Console.WriteLine($"{indent}{node.Data.ObjectName}{(change.Length > 0 ? $" ({change})" : "")}");
    foreach (TreeNode<ChangeInfoPresentation> child in node.Children)
    {
        Print(child, indent + "  ");
    }
}

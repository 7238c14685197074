using LightboxCore.Model;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LightboxCore
{
    public static class ChangesPresentationHelper
    {
        /// <summary>
        /// Returns one presentation tree per changed top-level subtree. cis is consumed: matched
        /// changes are removed from the caller's list.
        /// </summary>
        public static List<Tree<ChangeInfoPresentation>> BuildChangedObjectsHierarchyList(List<ChangeInfo> cis, List<Tree<ModelViewObjectData>> modelViewObjectTrees)
        {
            var cipTreeList = new List<Tree<ChangeInfoPresentation>>();

            if (cis == null || modelViewObjectTrees == null || cis.Count == 0 || modelViewObjectTrees.Count == 0)
            {
                return cipTreeList;
            }

            // now go through each model view object tree and figure out if they have elements that changed
            foreach (Tree<ModelViewObjectData> mvoTree in modelViewObjectTrees)
            {
                List<TreeNode<ChangeInfoPresentation>> cipNodes = BuildChangedObjectsHierarchy(cis, mvoTree.Root);
                if (cipNodes != null)
                {
                    foreach (TreeNode<ChangeInfoPresentation> cipTreeNode in cipNodes)
                    {
                        if (cipTreeNode != null)
                        {
                            var cipTree = new Tree<ChangeInfoPresentation>(cipTreeNode);
                            cipTreeList.Add(cipTree);
                        }
                    }
                }
            }

            return cipTreeList;
        }

        #region "private/helper methods"

        private static List<TreeNode<ChangeInfoPresentation>> BuildChangedObjectsHierarchy(List<ChangeInfo> cis, TreeNode<ModelViewObjectData> modelViewObjectNode)
        {
            List<TreeNode<ChangeInfoPresentation>> cipTreeList = new List<TreeNode<ChangeInfoPresentation>>();

            TreeNode<ChangeInfoPresentation> cipTreeNode = null;
            if (modelViewObjectNode != null)
            {
                // Walks backwards so RemoveAt(i) does not shift entries not yet visited. Only the
                // first match from the end is used per node.
                for (int i = cis.Count - 1; i >= 0; i--)
                {
                    ChangeInfo ci = cis[i];
                    if (modelViewObjectNode.Data.InternalId == ci.OtgId)
                    {
                        cipTreeNode = new TreeNode<ChangeInfoPresentation>(new ChangeInfoPresentation(ci, modelViewObjectNode.Data.Name));
                        // now delete it from the original list so there's no duplicates later on
                        cis.RemoveAt(i);
                        break;
                    }
                }

                // add first because it's more logical
                if (cipTreeNode != null)
                {
                    cipTreeList.Add(cipTreeNode);
                }

                // Children with changes are attached under this node's entry, or under a
                // placeholder when this node itself did not change.
                if (modelViewObjectNode.Children.Count > 0)
                {
                    List<TreeNode<ChangeInfoPresentation>> cipTreeNodes = cipTreeNode != null ? cipTreeNode.Children : cipTreeList;
                    // there are children
                    foreach (TreeNode<ModelViewObjectData> mvoDataChild in modelViewObjectNode.Children)
                    {
                        List<TreeNode<ChangeInfoPresentation>> cipTreeChild = BuildChangedObjectsHierarchy(cis, mvoDataChild);
                        if (cipTreeChild != null && cipTreeChild.Count > 0)
                        {
                            // An unchanged parent gets a placeholder node the first time a child
                            // has changes. Later children then go under that placeholder instead
                            // of beside it.
                            if (cipTreeNode == null)
                            {
                                // special case, when a child (and its descendants) has changes, but its parent does not have changes

                                // let's create a dummy parent "held-over" untill it finds its first child
                                Regex regexCount = new Regex(" \\(\\d+\\)$");

                                // e.g. ModelViewObjectDetailsExtended (12) is turned into ModelViewObjectDetailsExtended
                                string elemName = regexCount.Replace(modelViewObjectNode.Data.Name, "");
                                cipTreeNode = new TreeNode<ChangeInfoPresentation>(new ChangeInfoPresentation(modelViewObjectNode.Data.InternalId, elemName));
                                cipTreeList.Add(cipTreeNode);
                                cipTreeNodes = cipTreeNode.Children;
                            }

                            foreach (TreeNode<ChangeInfoPresentation> tn in cipTreeChild)
                            {
                                if (tn != null)
                                {
                                    cipTreeNodes.Add(tn);
                                }
                            }
                        }
                    }
                }
            }

            return cipTreeList;
        }

        /// <summary>
        /// Mutates both lists. Each tree in cipList1 absorbs at most one same-named tree from
        /// cipList2, which is removed from it. Whatever is left in cipList2 is appended to
        /// cipList1.
        /// </summary>
        public static void MergeChangedObjectsTreeLists(List<Tree<ChangeInfoPresentation>> cipList1, List<Tree<ChangeInfoPresentation>> cipList2)
        {
            // go through each tree list and add their trees untill you find a tree of the same kind on the other list
            // if you find a tree of the same kind, then "merge" the descendants, as you go deeper into the tree, of both trees        
            foreach (Tree<ChangeInfoPresentation> cipTree1 in cipList1)
            {
                for (int i = 0; i < cipList2.Count; i++)
                {
                    if (MergeChangedObjectsTreeNodes(cipTree1.Root, cipList2[i].Root))
                    {
                        cipList2.RemoveAt(i);
                        break;
                    }
                }

                if (cipList2.Count == 0)
                {
                    break;
                }
            }

            // merge any left over trees in parent list (cipList1)
            cipList1.AddRange(cipList2);
        }

        /// <summary>
        /// Matching is by ObjectName only. Returns false without changes when the names differ.
        /// </summary>
        private static bool MergeChangedObjectsTreeNodes(TreeNode<ChangeInfoPresentation> cipNode1, TreeNode<ChangeInfoPresentation> cipNode2)
        {
            bool bMerged = false;

            // nodes of the same kind get their children merged
            if (cipNode1.Data.ObjectName == cipNode2.Data.ObjectName)
            {
                foreach (TreeNode<ChangeInfoPresentation> cipNode2Child in cipNode2.Children)
                {
                    TreeNode<ChangeInfoPresentation> cipNode1Child = cipNode1.Children.Find(cipNode => cipNode.Data.ObjectName == cipNode2Child.Data.ObjectName);
                    if (cipNode1Child == null)
                    {
                        cipNode1.Children.Add(cipNode2Child);
                    }
                    else if (cipNode1Child.Children.Count == 0 || cipNode2Child.Children.Count == 0)
                    {
                        // Placeholder nodes carry a ChangeInfo with only the OTG id, so Change is
                        // set on every node. The same object gets the other tree's children.
                        if (cipNode1Child.Data.Change.OtgId != cipNode2Child.Data.Change.OtgId)
                        {
                            cipNode1.Children.Add(cipNode2Child);
                        }
                        else
                        {
                            MergeChangedObjectsTreeNodes(cipNode1Child, cipNode2Child);
                        }
                    }
                    else
                    {
                        MergeChangedObjectsTreeNodes(cipNode1Child, cipNode2Child);
                    }
                }

                bMerged = true;
            }

            return bMerged;
        }

        /// <summary>
        /// Unknown change types map to an empty string.
        /// </summary>
        public static string GetChangeType(ChangeTypeEnum cte)
        {
            string sRet = String.Empty;

            switch (cte)
            {
                case ChangeTypeEnum.ElementAdded:
                    {
                        sRet = "added";
                    }
                    break;
                case ChangeTypeEnum.ElementModified:
                    {
                        sRet = "modified";
                    }
                    break;
                case ChangeTypeEnum.ElementDeleted:
                    {
                        sRet = "deleted";
                    }
                    break;
                default:
                    break;
            }

            return sRet;
        }

        #endregion
    }
}

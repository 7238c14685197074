/*
 * Generic tree whose nodes each hold data and a list of child nodes; the tree counts as empty only
 * while Root is null.
 */
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class Tree<T>
    {
        public TreeNode<T> Root { get; set; }

        public Tree()
        {
        }

        public Tree(TreeNode<T> root)
        {
            Root = root;
        }

        public bool IsEmpty()
        {
            return Root == null;
        }
    }

    public class TreeNode<T>
    {
        public T Data { get; set; }
        /// <summary>
        /// Children starts as an empty list, so a leaf has zero children rather than null.
        /// </summary>
        public List<TreeNode<T>> Children { get; set; } = new List<TreeNode<T>>();

        public TreeNode(T data)
        {
            Data = data;
        }
    }
}

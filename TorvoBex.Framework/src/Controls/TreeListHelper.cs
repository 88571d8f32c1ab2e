/*
 * Extension methods that walk a DevExpress TreeList and return leaf nodes: the checked leaves, all
 * leaves with optional inner nodes, or the first leaf down the first-child chain. The two list
 * methods share one traversal. Each root is examined first, then an explicit stack visits its
 * descendants depth first without recursion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// TreeList扩展方法类
    /// </summary>
    public static class TreeListHelper
    {
        /// <summary>
        /// Collects only checked leaves, so a node with children is never returned whatever its
        /// check state. Example: root R with checked leaf A and inner node B whose leaf B1 is
        /// checked yields [A, B1].
        /// </summary>
        public static List<TreeListNode> GetAllCheckNodes(this TreeList treeList)
        {
            List<TreeListNode> checkedNodes = new List<TreeListNode>();
            foreach (TreeListNode Tn in treeList.Nodes)
            {
                if (Tn.Nodes.Count == 0 && Tn.CheckState == CheckState.Checked)
                {
                    checkedNodes.Add(Tn);
                }
                TreeListNode node = Tn;
                // Each root gets a fresh stack. Inner nodes are pushed and expanded later, while
                // leaves are tested on the spot. As a result, a leaf sibling listed after an inner
                // node is added before that inner node's descendants.
                Stack<TreeListNode> treeNodes = new Stack<TreeListNode>();
                treeNodes.Push(node);
                while (treeNodes.Count > 0)
                {
                    node = treeNodes.Pop();
                    foreach (TreeListNode Tnode in node.Nodes)
                    {
                        if (Tnode.Nodes.Count > 0)
                        {
                            treeNodes.Push(Tnode);
                        }
                        else if (Tnode.CheckState == CheckState.Checked)
                        {
                            checkedNodes.Add(Tnode);
                        }
                    }
                }
            }
            return checkedNodes;
        }

        /// <summary>
        /// 获取所有叶子节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="isIncludeParentNode"></param>
        /// <returns></returns>
        public static List<TreeListNode> GetAllNodes(this TreeList treeList, bool isIncludeParentNode = false)
        {
            // Returns every leaf, and with isIncludeParentNode also every inner node, each added
            // when first met so it precedes its descendants. Example: R with leaf A and inner B
            // holding B1 gives [A, B1] by default and [R, A, B, B1] with the flag.
            List<TreeListNode> nodes = new List<TreeListNode>();
            foreach (TreeListNode Tn in treeList.Nodes)
            {
                if (Tn.Nodes.Count == 0 || isIncludeParentNode)
                {
                    nodes.Add(Tn);
                }
                TreeListNode node = Tn;
                Stack<TreeListNode> treeNodes = new Stack<TreeListNode>();
                treeNodes.Push(node);
                while (treeNodes.Count > 0)
                {
                    node = treeNodes.Pop();
                    foreach (TreeListNode Tnode in node.Nodes)
                    {
                        if (Tnode.Nodes.Count > 0)
                        {
                            if (isIncludeParentNode)
                            {
                                nodes.Add(Tnode);
                            }
                            treeNodes.Push(Tnode);
                        }
                        else
                        {
                            nodes.Add(Tnode);
                        }
                    }
                }
            }
            return nodes;
        }

        /// <summary>
        /// 获取第一个叶子节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <returns></returns>
        public static TreeListNode GetFirstLeafNode(this TreeList treeList)
        {
            // Returns null for an empty tree. Otherwise it follows the first child at each level
            // until it reaches a node with no children.
            if (treeList.Nodes.Count < 1) return null;
            TreeListNode node = treeList.Nodes[0];
            while (node.Nodes.Count > 0)
            {
                node = node.Nodes[0];
            }
            return node;
        }
    }
}

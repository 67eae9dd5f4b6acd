/*
 * Maps tree nodes to a tab page, free-tab flag and SQL bundled in one value; adding a node already
 * present throws, as Dictionary.Add does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TellaLin.Dictionaries
{
    internal class TreeViewDictionary : Dictionary<TreeNode, TreeViewNodeDictionaryValues>
    {
        public void Add(TreeNode node, TabPage tabPage, Boolean isFreeTab, string sql)
        {
            TreeViewNodeDictionaryValues dictionaryValues = new TreeViewNodeDictionaryValues(tabPage, isFreeTab, sql);
            Add(node, dictionaryValues);
        }
    }
}

/*
 * Bundles a TabPage, a flag marking it as free and a SQL string into one value, with all three set
 * by the constructor.
 */
using System.Windows.Forms;

namespace TellaLin.Dictionaries
{
    class TreeViewNodeDictionaryValues
    {
        public TabPage Tab { get; set; }
        public bool IsFreeTab { get; set; }
        public string sql { get; set; }

        public TreeViewNodeDictionaryValues(TabPage tabPage, bool isFreeTab, string iSQL)
        {
            Tab = tabPage;
            IsFreeTab = isFreeTab;
            sql = iSQL;
        }
    }
}

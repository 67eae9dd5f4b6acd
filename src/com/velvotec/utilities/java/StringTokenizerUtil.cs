/*
 * Splits a string into pieces up front, then hands them out one at a time through hasMoreTokens
 * and nextToken, or all at once as a list or array. With returnDelims each delimiter character is
 * kept as its own piece; without it the delimiters are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace com.velvotec.utilities.java
{
    public class StringTokenizerUtil
    {
        private List<string> listStr;
        private int maxPosition;
        private int currentPosition = -1;

        public StringTokenizerUtil(string text, string delims, bool returnDelims)
        {
            if (returnDelims)
            {
                splitSQL(text, delims);
            }
            else
            {
                splitOptionString(text, delims);
            }
        }

        private void splitSQL(string text, string delims)
        {
            List<char> delimsChars = delims.ToCharArray().ToList();
            int index = 0;

            // For delims ",;" this builds the pattern "(,|;)". Because the group captures,
            // Regex.Split keeps each delimiter in the result: "a,,b" gives "a", ",", "", ",", "b".
            string delimsForRegex = "(";
            foreach (char c in delimsChars)
            {
                delimsForRegex += Regex.Escape(c.ToString());
                index++;
                if (index < delimsChars.Count)
                {
                    delimsForRegex += "|";
                }
            }
            delimsForRegex += ")";

            listStr = Regex.Split(text, delimsForRegex).ToList();
            maxPosition = listStr.Count;
        }

        private void splitOptionString(string text, string delim)
        {
            // Empty entries are kept, so "a,,b" gives "a", "", "b".
            listStr = text.Split(delim.ToCharArray()).ToList();
            maxPosition = listStr.Count;
        }

        public bool hasMoreTokens()
        {
            // The position starts at -1, so with three pieces this is true at -1, 0 and 1, and
            // nextToken returns indexes 0 to 2.
            return currentPosition < maxPosition - 1;
        }

        public string nextToken()
        {
            // Nothing checks bounds here, so callers must test hasMoreTokens first or the list
            // indexer throws.
            currentPosition++;
            return listStr[currentPosition];
        }

        public List<string> getList()
        {
            return listStr;
        }

        public string[] getArray()
        {
            return listStr.ToArray();
        }
    }
}

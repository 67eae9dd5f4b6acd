/*
 * Extension method that splits a string on a regular expression and, on request, drops the empty
 * strings left at the end of the result.
 */
using System.Text.RegularExpressions;

namespace com.velvotec.api;

static class StringHelper
{
    public static string[] Split(this string self, string regexDelimiter, bool trimTrailingEmptyStrings)
    {
        string[] result = Regex.Split(self, regexDelimiter);

        if (trimTrailingEmptyStrings)
        {
            if (result.Length > 1)
            {
                // Scans back from the end for the last non-empty entry and cuts the array just
                // after it; splitting "a,b,," on "," gives four entries, trimmed to two. If every
                // entry is empty, nothing is trimmed.
                for (int i = result.Length; i > 0; i--)
                {
                    if (result[i - 1].Length > 0)
                    {
                        if (i < result.Length)
                            System.Array.Resize(ref result, i);

                        break;
                    }
                }
            }
        }

        return result;
    }
}

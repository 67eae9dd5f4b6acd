/*
 * Static string helpers that repeat a character or string a given number of times, replace text
 * and split on a regular expression into a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace com.velvotec.utilities.java;

public class StringUtil
{

    public static string repeat(char c, int n)
    {
        string s = "";
        // A count of zero or less returns the empty string.
        for (int i = 0; i < n; i++)
        {
            s += c.ToString();
        }

        return s;
    }

    public static string repeat(string c, int n)
    {
        string s = "";
        for (int i = 0; i < n; i++)
        {
            s += c;
        }

        return s;
    }

    public static string replaceAll(string text, string s, string r)
    {
        // The search text is matched literally, not as a pattern.
        return text.Replace(s, r);
    }

    public static List<string> split(string text, string splitString)
    {
        // The separator is a regular expression, so characters such as "." or "|" must be escaped;
        // trailing empty entries are kept.
        return Regex.Split(text, splitString).ToList();
    }

    public static List<string> Split(string text, string splitString)
    {
        return Regex.Split(text, splitString).ToList();
    }
}

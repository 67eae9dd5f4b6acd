/*
 * Wraps a compiled .NET regular expression and keeps the result of the last match call along with
 * its capture-group values. match must run before matchFound or getMatchedString, because
 * matchResult is null until then.
 */
using System.Text.RegularExpressions;

namespace com.velvotec.utilities.java
{
    public class RegexUtil
    {
        internal Regex pattern;

        internal Match matchResult;

        internal int captureCount;
        internal string[] captureArray;

        public RegexUtil(string s)
        {
            pattern = new Regex(s, RegexOptions.Compiled);
            // Group 0 is the whole match, so a pattern like "(a)(b)?" gives 2.
            captureCount = pattern.GetGroupNumbers().Length - 1;
        }

        public void match(string s)
        {
            matchResult = pattern.Match(s);
            setCaptureArray();
        }

        public bool matchFound()
        {
            return matchResult.Success;
        }

        public string getMatchedString()
        {
            return matchResult.Value;
        }

        public string[] getCaptureArray()
        {
            return captureArray;
        }

        public void setCaptureArray()
        {
            // With no capture groups or a failed match, the result is an empty array, never null.
            if (captureCount == 0 || !matchResult.Success)
            {
                captureArray = new string[0];
                return;
            }
            // Slot i-1 holds group i. A group that did not take part holds "", so "(a)(b)?" on "a"
            // gives ["a", ""].
            captureArray = new string[matchResult.Groups.Count - 1];
            for (int i = 1; i < matchResult.Groups.Count; i++)
            {
                captureArray[i - 1] = matchResult.Groups[i].Value;
            }
        }
    }
}

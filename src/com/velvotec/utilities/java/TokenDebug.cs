/*
 * Keeps a per-token log of debug entries, with static flags for debug and testing mode shared by
 * the whole process. Each entry holds the captured call stack, the logged value and a number from
 * the shared Token.debugCnt counter, and is only recorded while debug is on.
 */
using System.Collections.Generic;
using com.velvotec.api.tokens.token;

namespace com.velvotec.utilities.java;

public class TokenDebug
{
    public List<TokenDebugStack> stack;
    /// <summary>
    /// Static, so switching it affects every token at once.
    /// </summary>
    public static bool debug = false;
    public static bool testing = false;
    public static bool qa = false;


    public TokenDebug()
    {
        stack = new List<TokenDebugStack>();
    }

    public virtual void addStack(object o)
    {
        if (debug)
        {
            // Passing true captures file and line details where they are available.
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);
            // The post-increment gives each entry a unique, rising number across all tokens.
            stack.Add(new TokenDebugStack(stackTrace.GetFrames(), o, Token.debugCnt++));
        }
    }

    public static bool isDebug()
    {
        return debug;
    }

    public static void setDebugOff()
    {
        debug = false;
    }

    public static void setDebugOn()
    {
        debug = true;
    }

    public static void setTestingOn()
    {
        testing = true;
    }

    public static bool isTesting()
    {
        return testing;
    }
}

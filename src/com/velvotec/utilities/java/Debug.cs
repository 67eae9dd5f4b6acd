using System;
using System.Diagnostics;
using System.Windows.Forms;
using com.velvotec.api.tokens.token;
using com.velvotec.api;

namespace com.velvotec.utilities.java
{
    public class Debug
    {
        public static void OutputTokenList(TokenList tl)
        {
            Console.WriteLine("**************************************");
            Console.WriteLine("**************************************");
            foreach (Token token in tl.getTokenArrayList())
            {
                if ((!token.isEmpty()) || (token == tl.getZero().t0))
                {
                    Console.WriteLine("---------------------");
                    Console.WriteLine(": " + token.getIndex().ToString() + " : " + token.getText() + " :");
                    Console.WriteLine("---------------------");
                    foreach (com.velvotec.api.tokens.token.TokenDebugStack stk in token.dbg.stack)
                    {
                    }
                }
            }
            Console.WriteLine("**************************************");
        }
        public static void outputDebugInfo(SQLFormatter niceSQL)
        {
            if (!TokenDebug.isDebug()) return;
        }
        public static string OutputTokenListAsString(TokenList tl)
        {
            string str = "";
            foreach (Token token in tl.getTokenArrayList())
            {
                str += "\n---------------------";
                str = str + "\n: " + token.getIndex().ToString() + " : " + token.getText() + " :";
                str += "\n---------------------\n";
                foreach (com.velvotec.api.tokens.token.TokenDebugStack stk in token.dbg.stack)
                {
                }
            }
            return str;
        }
    }
}

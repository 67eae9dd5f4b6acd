/*
 * Builds a plain-text debug dump of a formatter's token list. outputDebugInfo creates a fresh
 * shared StringBuilder and passes the formatter's token list to OutputTokenList. That method
 * writes each non-empty token, and also the t0 token from getZero, with its index and text,
 * followed by every recorded debug-stack entry and its filtered stack frames.
 */
using System.IO;
using System.Text;
using com.velvotec.utilities.java;
using com.velvotec.api;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.utilities.debug
{
    public class Debug
    {
        /// <summary>
        /// This builder is shared state. It has to be created by outputDebugInfo before
        /// OutputTokenList or outputSQLasString append to it.
        /// </summary>
        static StringBuilder sb;

        private static string OutputTokenList(TokenList tl)
        {
            sb.AppendLine("**************************************");
            sb.AppendLine("**************************************");
            //Output Tokenlist
            foreach (Token t in tl.getTokenArrayList())
            {

                //EofToken wird auch ausgegeben
                if (!t.isEmpty() || t == tl.getZero().t0)
                {
                    sb.AppendLine("---------------------");

                    sb.AppendLine(": " + t.getIndex() + " : " + t.getText() + " :");

                    sb.AppendLine("---------------------");

                    sb.AppendLine(string.Format("Debug-Modus: {0}", System.Diagnostics.Debugger.IsAttached));

                    // Writes one row per entry: a header padded to 50 characters, then one column
                    // group per kept frame, and finally the info text again.
                    foreach (TokenDebugStack tds in t.dbg.stack)
                    {
                        sb.Append(string.Format("{0,-50} ", "*** " + tds.sequence + " *** " + tds.info));


                        //StackTrace wird iteriert
                        foreach (System.Diagnostics.StackFrame stackFrame in tds.stackFrame)
                        {
                            string methodName = stackFrame.GetMethod()?.Name ?? "Unbekannte Methode";
                            string declaringType = stackFrame.GetMethod()?.DeclaringType?.Name ?? "Unbekannte Klasse";
                            var file = stackFrame.GetFileName();
                            string fileName = file == null ? "Unbekannte Datei" : Path.GetFileName(file);
                            // Writes "??" when the line number or IL offset is not positive, for
                            // example when symbol files are missing.
                            string lineNumber = stackFrame.GetFileLineNumber() > 0 ? stackFrame.GetFileLineNumber().ToString() : "??";
                            string ilOffset = stackFrame.GetILOffset() > 0 ? stackFrame.GetILOffset().ToString() : "??";


                            // Leaves out frames from TokenDebug and from types whose names contain
                            // RuntimeMethod or TestMethod, so that only the formatter's own calls
                            // are listed.
                            if (!declaringType.Equals("TokenDebug") && !declaringType.Contains("RuntimeMethod") && !declaringType.Contains("TestMethod"))
                            {
                                sb.Append(string.Format("{0,-50} {1,-20} {2,-10} ", declaringType + "." + methodName, lineNumber, ilOffset));
                            }
                        }
                        sb.AppendLine(string.Format("{0,-50} ", tds.info + " * "));
                    }
                }
                // Runs for every token, so skipped empty tokens still add a separator line.
                sb.AppendLine("**************************************");
            }
            return sb.ToString();
        }

        public static string outputDebugInfo(SQLFormatter niceSQL)
        {
            sb = new StringBuilder();
            return OutputTokenList(niceSQL.getTokenlist());
        }

        private static void outputSQLasString(SQLFormatter niceSQL)
        {
            sb.AppendLine("**************************************");
            sb.AppendLine(niceSQL.getFormattedSQLinString());
        }

        /// <summary>
        /// Builds its result in a local string and does not use the shared builder, so it needs no
        /// prior setup.
        /// </summary>
        private static string OutputTokenListAsString(TokenList tl)
        {
            string sb = "";

            //Output Tokenlist
            foreach (Token t in tl.getTokenArrayList())
            {
                sb += "\n" + "---------------------"; ;
                sb += "\n" + ": " + t.getIndex() + " : " + t.getText() + " :";
                sb += "\n" + "---------------------";

                sb += "\n";
            }
            return sb;
        }

    }
}

using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using System.Collections.Generic;

namespace com.velvotec.api.parser.keyword
{
    /// <summary>
    /// CASE ... WHEN ... THEN ... ELSE ... END structure inside SQL statements.
    /// </summary>
    public class SQLFlowControl
    {
        protected internal const KG KWG = KG.RESERVED_WORD;
        protected internal static MatchRulesRegex tempRexList;
        protected internal static SQLFlowControl parser;

        public SQLFlowControl()
        {
            tempRexList = new MatchRulesRegex(KWG);
            tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
            tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
            tempRexList.addStructTemporaryRegex("case$", KN.CASE);
            tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
            tempRexList.addStructTemporaryRegex("then$", KN.THEN);
            tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
            tempRexList.addStructTemporaryRegex("end$", KN.END);
        }

        public static void initParser(TokenList tl)
        {
            if (parser != null)
            {
                return; // the CASE rules are the same for every DB
            }
            parser = new SQLFlowControl();
            tempRexList.getRegexList().Sort();
        }

        public virtual void parseCase(IList<Token> structStack, Token token)
        {
            Token currentBlock = structStack[structStack.Count - 1];
            tempRexList.match(token);
            StructureHelper.checkStart(KWG, KN.CASE);
            if (currentBlock.isAlso(KN.CASE))
            {
                StructureHelper.checkIn(KWG, KN.WHEN, KN.WHEN_CASE);
                StructureHelper.checkIn(KWG, KN.THEN, KN.THEN_CASE);
                StructureHelper.checkIn(KWG, KN.ELSE_IF, KN.ELSE_CASE);
                StructureHelper.checkIn(KWG, KN.AND_OR, KN.AND_OR_CASE);
                StructureHelper.checkEnd(KWG, KN.END, KN.END_CASE);
            }
        }
    }
}

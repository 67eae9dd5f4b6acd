using System.Drawing.Drawing2D;
using System;
using com.velvotec.utilities.java;
using System.Diagnostics;
using com.velvotec.api.tokens.token;
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api;
using com.velvotec.api.beautifier;
using com.velvotec.api.parser.keyword;
using com.velvotec.api.parser.anchor;
using com.velvotec.api.parser;
using com.velvotec.utilities.debug;
using TellaLin.Dialoge;
using Kbg.NppPluginNET.PluginInfrastructure;


namespace com.velvotec.api
{
    public class SQLFormatter
    {
        public const string RELEASE = "26.3.8.0";
        public const string RELEASEDATE = "2026-03-08";
        private TokenList tokenlist;
        public OptionsApi gui;

        public SQLFormatter(OptionsApi options)
        {
            gui = options;
        }
        public SQLFormatter()
        {
            gui = new OptionsApi();
        }

        public virtual TokenList formatSQL(string unformattedStatement, bool debug)
        {
            if (debug)
            {
                TokenDebug.setDebugOn();
            }
            return formatSQL(unformattedStatement);
        }

        public virtual TokenList formatSQL(string unformattedStatement)
        {
            //Debug: Counter für eindeutige Seq.-Nummer für jeden Debug Eintrag
            //Statische Variable muss beim Neuaufruf des Formatierens wieder auf 0 gesetzt werden
            Token.debugCnt = 0;

            //Erstelle aus SQL-String den TokenList.Zerteile aus unformattedStatement die Tokens.
            //In der Klasse SQLFormatter sind die Methoden-Aufrufe protected, d.h. hier dürfen gefahrlos Methoden von TokenList, InputSQL gerufen werden.
            tokenlist = InputSQL.createTokenList(unformattedStatement, gui);

            if (gui.ist(Option.NOFORMATWHOLESQL))
            {
                Beautifier.init(tokenlist);
                RulesLinebreak.copyLinebreakFromInput();
                tokenlist.createLineList();
                return tokenlist;
            }

            initClassesWithTokenList();

            /*
             * PARSER PREPARATION
             */

            ParserPreparer.prepareTokenlistForParsing();
            ParserPreparer.replaceLineComment();
            ParserPreparer.replaceParaComment();
            ParserPreparer.suppressComment();
            ParserPreparer.assignTokenToBracketAndCountCommasInBracket();
            ParserPreparer.removeUnnecessaryBrackets(Skip.NIFZ);

            /*
             * PARSER
             */
            DDLMaster.parse(Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            InDDL.parseStartDDL(Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);
            InDDL.parseEndDDL(Skip.IS_IN_COMMENT);
            InDDL.parseInDDL();

            StructureHelper.parse_DDL_Structure(Skip.IS_NOT_IN_DDL, Skip.NIFZ, Skip.NOT_1ST_IN_GROUP);

            SQLMaster.parse(Skip.NIFZ, Skip.IS_IN_TOKEN_GROUP);

            InSQL.parseStartSQL(Skip.NIFZ, Skip.NOT_1ST_IN_GROUP);

            InSQL.parseInSQLSemicolon(Skip.IS_IN_COMMENT);

            //Benoetigt SQLStructure2.
            //MERGE "WHEN" BEFORE parse_CASE_Structure
            SQLStructure.parseMergeStructureKeywords(Skip.IS_NOT_IN_SQL_SEMICOLON, Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            //Benoetigt SQLStructure2.
            //Lege den Schlüssel "CaseStructureKeyword", den MapValue "StructureHelper.CaseStructure" und die dazugehörige MapValueList in extendGroup der Wöchter THEN, ELSE, END, LEFT, WHEN.
            StructureHelper.parse_CASE_Structure(Skip.IS_SQL_MASTER_KEYWORD, Skip.IS_SQL_STRUCTURE_KEYWORD, Skip.IS_NOT_IN_SQL_SEMICOLON, Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            SPHeader.parse(Skip.IS_IN_DDL, Skip.NIFZ, Skip.NOT_1ST_IN_GROUP);
            SPStatement.parse(Skip.NIFZ, Skip.IS_SP_HEADER, Skip.IS_IN_TOKEN_GROUP);

            //Differenziert "SET". 
            //Wird von SET Origin benoetigt
            //Muss vor parse_CASE_IF_BEGIN_END_Structure aufgerufen werden
            SPStatement.parse2ndPass_SETisSQL(Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            //parseSPH_SPS_Structure differenziert auch "Create" 
            //parseSPH_SPS_Structure2.differenziert auch "Create" 
            //wird von Structure Start und End SP benoetigt
            //Schlüssel Order Groupname
            //ORDER: "SPS_FlowControlKeywords", "SPS_TryCatchKeywords", "ExecStructureKeywords", "SPS_ErrorList", "ORIGIN_INSERTKeyword" ,"ORIGIN_VALUESKeyword", "OutputKeyword"
            //GROUP: "SQL_Start_Keywords", "SQL_End_Keywords"
            StructureHelper.parse_SPH_SPS_Structure(Skip.IS_SQL_MASTER_KEYWORD, Skip.IS_SQL_STRUCTURE_KEYWORD, Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            //muss nach InSQL, SPStatement aufgerufen werden
            SPSFlowControl.parse2ndPass_CASE_IF_BEGIN_END_isSQL(Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);

            //InSP depends on result of SPS_FlowControl.Nested BEGIN END, els-Blocks
            InSP.parseStartSP(Skip.IS_IN_COMMENT, Skip.IS_IN_SQL, Skip.IS_IN_DDL);
            BracketCategory.parseBrSurroundsSQL(Skip.NIFZ);
            InSQL.parseEndSQL(Skip.IS_IN_COMMENT, Skip.NOT_1ST_IN_GROUP);
            InSQL.parseStartEndRootSQL(Skip.IS_IN_COMMENT);
            InSQL.parseInSQL();


            InSP.parseEndSP(Skip.IS_IN_COMMENT, Skip.IS_IN_DDL, Skip.IS_IN_SQL);
            InSP.parseInSPAndAssignTokens(Skip.IS_IN_DDL, Skip.IS_IN_SQL);

            /*
             * Origin Text mit SQL-Master-Keywords. SQL-Master-Keywords müssen jetzt mit allen AnchorPoints arbeiten
             */

            //Parst die SQLStructureKeywords und setzt die Anchor points
            SQLStructure.parseAndAssign(Skip.IS_NOT_IN_SQL, Skip.NIFZ, Skip.IS_IN_TOKEN_GROUP);

            //Berechnung flexbler Anchor-Points für ein SQL
            //Kommentare sind dabei außen vor
            //Struktur-Start-Tokens müssen bestimmten Tokens zugeordnet sein 
            //InSQL.parse muss auf Strukturebene aufgerufen werden
            SQLStructure.calcFlexibleIndentLengthSQL(Skip.IS_NOT_IN_SQL);

            //Alias wird innerhalb eines DDLMaster-Keywords (Create Table), innerhalb eines SQL-Statements und von SP-Statements (Set x=SELECT ...) aufgerufen.
            //Wird geskippt, wenn das Alias-Schlüsselwort before_linebreak in einem SQL-Statement vom Linebreak-Rule überschrieben wird.
            //Muss nach SQLStructure.parseAndAssign aufgerufen werden, da dort AliasKeyword==true gesetzt wird.
            Alias.parse(Skip.IS_NOT_IN_SQL, Skip.IS_IN_COMMENT);

            SQLFunction.parse(Skip.IS_NOT_IN_SQL, Skip.NIFZ, Skip.IS_IN_TOKEN_GROUP);
            VarType.parse(Skip.NIFZ, Skip.IS_IN_TOKEN_GROUP);
            ReservedWord.parse(Skip.NIFZ, Skip.NOT_1ST_IN_GROUP);

            //Unterscheidung der Bracket in Category
            //parseBracketCategoryFromRegexAction() in BracketCategory hat interne Dependency auf parseBracketCategoryByKeywordGroup()
            BracketCategory.parseBracketCategoryFromRegexAction(Skip.NIFZ, Skip.NOT_1ST_IN_GROUP, Skip.IS_NOT_KEYWORD);
            BracketCategory.parseBracketCategorySQL(Skip.NIFZ, Skip.IS_NOT_IN_SQL);
            BracketCategory.parseBracketCategoryDDL(Skip.NIFZ);
            BracketCategory.parseBracketCategorySP(Skip.NIFZ);

            ReservedWord.parseInBrackets(Skip.NIFZ, Skip.NOT_1ST_IN_GROUP);


            //Beautifier.initialize muss nach dem Parser-Durchlauf starten, da hierin LBx Input Linebreaks im TokenList überschreibt und weil
            //Beautifier init() Last-Space-Extension initialisiert
            Beautifier.init(tokenlist);

            ParserPreparer.concatenateDecimalNumber();

            if (gui.ist(Option.LB_ONELINESQL))
            {
                RulesLinebreak.setLinebreak1LineSQL();
                tokenlist.createLineList();
            }
            else
            {
                /*
                 * INDENTATION
                 */
                //********************************************
                //************************INDENTATION RULES*******
                //********************************************
                Beautifier.beautifyLineBreaksAndIndention();

                if (gui.ist(DB.SQLSERVER))
                {
                    Beautifier.tempIndFor1CmdAfterIfWhile();
                }

                Beautifier.applyEscapeCharRules();
                RulesCase.applyGuiLowerUpperCase();
                RulesColor.applyColorRules();

                tokenlist.createLineList();

                RulesAlignment.align(tokenlist);
            }

            return tokenlist;
        }

        private void initClassesWithTokenList()
        {
            StructureHelper.initParser(tokenlist);
            SQLStructure.initParser(tokenlist);

            ParserPreparer.init(tokenlist);

            //Master-Keywords
            SQLMaster.initParser(tokenlist);
            DDLMaster.initParser(tokenlist);
            SPHeader.initParser(tokenlist);
            SPStatement.initParser(tokenlist);
            //Start/End Keywords
            InSQL.init(tokenlist);
            InDDL.init(tokenlist);
            InSP.init(tokenlist);

            //Master-Related-Keywords
            Alias.init(tokenlist);
            SQLFunction.initParser(tokenlist);
            VarType.initParser(tokenlist);
            ReservedWord.initParser(tokenlist);
            //***
            DDLStructure.initParser(tokenlist);
            SPHeaderStructure.initParser(tokenlist);
            SPSFlowControl.initParser(tokenlist);
            SQLFlowControl.initParser(tokenlist);
            BracketCategory.init(tokenlist);
        }

        public virtual TokenList getTokenlist()
        {
            return tokenlist;
        }

        public virtual string getFormattedSQLinString()
        {
            return new OutputSQL(tokenlist).getFormattedSQLinString();
        }
    }
}

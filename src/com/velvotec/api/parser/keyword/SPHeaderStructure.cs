/*
 * Classifies the keywords that shape stored procedure, function and package headers and bodies,
 * with rules chosen per SQL dialect. initParser reads the database from the token list's options,
 * builds the matching dialect instance, and that constructor replaces the shared static regex list
 * with the dialect's patterns before the list is sorted. parse is then called once per token with
 * the current structure stack. It stores the stack, its top token and the token in static fields,
 * runs the regex match, and then calls the dialect's checkSPHeaderStructure and
 * checkAnonymousStructure. Those checks share the static beginFound and asFound flags, which last
 * until a new header token is pushed. initParser must run before parse, because parse reads the
 * token list through the static tokenlist field.
 */
using System;
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{

	public class SPHeaderStructure
	{
		 protected internal const KG KWG = KG.SP_HEADER_STRUCTURE;

		 /// <summary>
		 /// Shared by every instance and replaced by every constructor. A subclass constructor
		 /// first runs the base parameterless constructor, which builds the base list, and then
		 /// discards it for its own, so the dialect chosen last decides which patterns are used.
		 /// </summary>
		 protected internal static MatchRulesRegex tempRexList;
		 /// <summary>
		 /// Set by initParser; parse reads it to look backwards from the current token.
		 /// </summary>
		 protected internal static TokenList tokenlist;
		 /// <summary>
		 /// Dialect instance built by initParser and handed out by getParser; null until initParser
		 /// has run once.
		 /// </summary>
		 protected internal static SPHeaderStructure parser;

		 /// <summary>
		 /// These three are overwritten on every parse call and read by the check methods, so they
		 /// describe only the token currently being handled.
		 /// </summary>
		 protected internal static IList<Token> structStack;
		 protected internal static Token currentStartBlockToken;
		 protected internal static Token token;

		 /// <summary>
		 /// Database value used for the last build; initParser compares against it before deciding
		 /// whether to build a new parser.
		 /// </summary>
		 protected internal static DB saveCurrentDB;

		 /// <summary>
		 /// The two flags let each routine apply its one-time BEGIN and AS checks only until they
		 /// succeed. Only checkSPHeaderStructure in the base class resets them, when a new header
		 /// token is pushed.
		 /// </summary>
		 protected internal static bool beginFound = false;
		 protected internal static bool asFound = false;

		 /// <summary>
		 /// Base rules used for databases without their own dialect: "is" and "as" both map to AS,
		 /// plus begin and end. Every pattern ends in $, so it is anchored at the end of the text
		 /// it is tested against.
		 /// </summary>
		 public SPHeaderStructure()
		 {
			 tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

			 tempRexList.addStructTemporaryRegex("is$", KN.AS);
			 tempRexList.addStructTemporaryRegex("as$", KN.AS);

			 tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
			 tempRexList.addStructTemporaryRegex("end$", KN.END);
		 }

		 /// <summary>
		 /// Stores the token list, then builds a dialect parser unless the options' ist check on
		 /// the saved database returns true. In that case the parser and regex list from the
		 /// previous call are kept, and the sort is skipped as well. Several databases share one
		 /// dialect, for example MariaDB, Aurora and BigQuery all get the MySQL rules. Any unlisted
		 /// database gets the base class.
		 /// </summary>
		 public static void initParser(TokenList tl)
		 {
			 tokenlist = tl;

			 OptionsApi guiOpt = tokenlist.getGui();

			 if (guiOpt.ist(saveCurrentDB))
			 {
				 return;
			 }
			 saveCurrentDB = guiOpt.getDb();

			 switch (saveCurrentDB.innerEnumValue)
			 {
				 case DB.InnerEnum.ORACLE:
				 case DB.InnerEnum.SAPHANA:
					 parser = new Oracle();
					 break;

				 case DB.InnerEnum.DB2:
					 parser = new DB2();
					 break;

				 case DB.InnerEnum.HSQLDB:
					 parser = new HyperSQL();
					 break;

				 case DB.InnerEnum.BIGQUERY:
				 case DB.InnerEnum.MYSQL:
				 case DB.InnerEnum.MARIADB:
				 case DB.InnerEnum.AURORA:
					 parser = new MySQL();
					 break;

				 case DB.InnerEnum.INFORMIX:
					 parser = new Informix();
					 break;

				 case DB.InnerEnum.SNOWFLAKE:
					 parser = new Snowflake();
					 break;

				 case DB.InnerEnum.POSTGRESQL:
				 case DB.InnerEnum.REDSHIFT:
				 case DB.InnerEnum.VERTICA:
				 case DB.InnerEnum.YELLOWBRICK:
				 case DB.InnerEnum.GREENPLUM:
					 parser = new PostgreSQL();
					 break;

				 case DB.InnerEnum.AZURE:
				 case DB.InnerEnum.SQLSERVER:
				 case DB.InnerEnum.SYBASE:
					 parser = new SQLServer();
					 break;

				 case DB.InnerEnum.TERADATA:
					 parser = new Teradata();
					 break;

				 default:
					 parser = new SPHeaderStructure();
					 break;
			 }

			 // Sorts the list built by the constructor that just ran, which is the one the new
			 // parser uses.
			 tempRexList.getRegexList().Sort();
		 }

		 public static SPHeaderStructure getParser()
		 {
			 return parser;
		 }

		 /// <summary>
		 /// Gives a token one line break when this group has no match action for its keyword, or
		 /// when that action's getLbB has no value. For example, a keyword with no match action
		 /// configured gets 1 line break. Tokens classified as THEN_EXCEPTION (the Oracle "then"
		 /// after an exception "when") are left as they are.
		 /// </summary>
		 public virtual void applyRegexActionsDefault(Token token)
		 {
			 MatchAction currentMatchAction = token.key.getKeywordMatchActions(KG.SP_HEADER_STRUCTURE);

			 if (token.key.getKN() != KN.THEN_EXCEPTION)
			 {
				 if (currentMatchAction == null || !currentMatchAction.getLbB().HasValue)
				 {
					 token.lbr.setNbrOfLinebreaks(1);
				 }
			 }
		 }

		 /// <summary>
		 /// ss must hold at least one element, because its last element becomes the current start
		 /// block; an empty list would give index -1.
		 /// </summary>
		 public virtual void parse(IList<Token> ss, Token t)
		 {
			 structStack = ss;
			 currentStartBlockToken = structStack[structStack.Count - 1];

			 token = t;

			 // An "as" whose nearest non-comment token before the enclosing bracket is "cast", as
			 // in cast(x as int), belongs to the CAST expression. Returning here skips the match
			 // and both checks, so the flags stay unchanged.
			 if (token.eqLc("as") && tokenlist.getFirstNoCommentBeforeBracket(token).eqLc("cast"))
			 {
				 return;
			 }

			 // Matching runs before the checks. The PostgreSQL and Snowflake function checks read
			 // the token's temporary matched keyword afterwards.
			 tempRexList.match(token);

			 checkSPHeaderStructure();
			 checkAnonymousStructure();
		 }

		 /// <summary>
		 /// Hook left empty in the base class; only Oracle overrides it, to handle top-level
		 /// DECLARE blocks.
		 /// </summary>
		 protected internal virtual void checkAnonymousStructure()
		 {

		 }

		 /// <summary>
		 /// A token that also belongs to the SP_HEADER group opens a new routine: it is pushed and
		 /// both flags are cleared. currentStartBlockToken was taken from the stack before this
		 /// push, so subclass checks that follow the base call still test the previous block. The
		 /// new header becomes the start block only from the next parse call.
		 /// </summary>
		 protected internal virtual void checkSPHeaderStructure()
		 {
			 if (token.isAlso(KG.SP_HEADER))
			 {
				 structStack.Add(token);

				 asFound = false;
				 beginFound = false;
			 }
		 }




		 /// <summary>
		 /// Adds routine characteristics such as returns, language, deterministic and the sql data
		 /// clauses, all mapped to SPHEADERSTRUCT. " +" in the multiword patterns allows one or
		 /// more spaces between words, so "reads  sql  data" matches too.
		 /// </summary>
		 protected internal class MySQL : SPHeaderStructure
		 {
			 public MySQL()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("language$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("not +deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("sql +security$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("comment$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("reads +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("modifies +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("contains +sql$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("no +sql$", KN.SPHEADERSTRUCT);
			 }

			 /// <summary>
			 /// BEGIN is checked only until it is found once per routine. Header characteristics
			 /// and END are checked on every token. Procedures pass an extra argument of 1 to the
			 /// SPHEADERSTRUCT check and functions pass none. Any other start block gets only the
			 /// base handling.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {

					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n, 1);
					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }
		 }


		 /// <summary>
		 /// Maps only header characteristics such as specific, external name and parameter style.
		 /// The check methods register no BEGIN or END handling for this dialect.
		 /// </summary>
		 protected internal sealed class HyperSQL : SPHeaderStructure
		 {
			 public HyperSQL()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("language$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("specific$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("external +name$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("parameter +style$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("no +sql$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("contains +sql$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("reads +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("modifies +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("not +deterministic$", KN.SPHEADERSTRUCT);
			 }

			 /// <summary>
			 /// Procedures check header characteristics only. Functions also check RETURN, each
			 /// call passing 1 as the last argument.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n, 1);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n, 1);
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.RETURN, MatchAction.ma_1_n_n_n, 1);

					 return;
				 }
			 }
		 }


		 /// <summary>
		 /// T-SQL style: "returns" maps to RETURN, "with" to WITH, and "go" to GO, which closes
		 /// routines instead of END.
		 /// </summary>
		 protected internal sealed class SQLServer : SPHeaderStructure
		 {
			 public SQLServer()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("with$", KN.WITH);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.RETURN);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("go$", KN.GO);
			 }

			 /// <summary>
			 /// All four block kinds (create or alter, procedure or function) check AS only until
			 /// the first match, so later AS tokens in the same routine skip that call. Each kind
			 /// ends on GO. Only CREATE FUNCTION also checks RETURN, using a match action built
			 /// inline with the NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST action and a last argument of
			 /// 0.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_n);
					 }

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.GO);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.ALTER_PROCEDURE))
				 {
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_n);
					 }

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.GO);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_n);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.RETURN, new MatchAction(1, null, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST), 0);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.GO);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.ALTER_FUNCTION))
				 {
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_n);
					 }

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.GO);

					 return;
				 }
			 }

		 }


		 /// <summary>
		 /// Same pattern set as MySQL minus returns, sql security and comment, plus dynamic result
		 /// sets.
		 /// </summary>
		 protected internal class DB2 : SPHeaderStructure
		 {

			 protected internal DB2()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("language$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("specific$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("dynamic +result +sets$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("not +deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("reads +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("modifies +sql +data$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("contains +sql$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("no +sql$", KN.SPHEADERSTRUCT);

			 }

			 /// <summary>
			 /// Procedures and functions are handled alike: BEGIN once, header characteristics on
			 /// every token, END closes the block. Unlike MySQL, neither branch passes the extra
			 /// argument 1.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }

		 }


		 /// <summary>
		 /// PL/SQL rules add declare, exception, return, when and then. SAP HANA also uses these
		 /// rules, through initParser.
		 /// </summary>
		 protected internal class Oracle : SPHeaderStructure
		 {

			 protected internal Oracle()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("declare$", KN.DECLARE);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("return$", KN.RETURN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("then$", KN.THEN);
			 }

			 protected internal override void checkAnonymousStructure()
			 {
				 // Compared by reference with the token list's zero element, so only a block whose
				 // start is that exact token qualifies. Here DECLARE goes through checkStart,
				 // where the other checks use checkIn.
				 if (SPHeaderStructure.currentStartBlockToken == SPHeaderStructure.tokenlist.getZero().t0)
				 {//only for anonymous blocks in top-level
					 StructureHelper.checkStart(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);
				 }
			 }

			 /// <summary>
			 /// Packages check AS once and close on END. For procedures, either "is"/"as" or
			 /// "begin" ends the AS search. Example: in "create procedure p is begin ... end", "is"
			 /// sets asFound, and "begin" sets beginFound, which also keeps asFound true. The
			 /// exception handler's "when" and "then" are checked as WHEN_EXCEPTION and
			 /// THEN_EXCEPTION, the latter being the kind applyRegexActionsDefault leaves alone.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PACKAGE))
				 {
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }
					 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'as' or 'begin' is found

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.WHEN, KN.WHEN_EXCEPTION, MatchAction.ma_1_n_n_1, 1);
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.THEN, KN.THEN_EXCEPTION, MatchAction.ma_n_1_n_1, 1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 // Either a CREATE_FUNCTION or a FUNCTION_HEADER start block takes this branch.
				 // BEGIN is tested first, so a BEGIN seen before any AS also marks AS as found.
				 // RETURN is checked with no match action and a last argument of 1.
				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION, KN.FUNCTION_HEADER))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
						 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'begin' is found
					 }

					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.RETURN, null, 1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.WHEN, KN.WHEN_EXCEPTION, MatchAction.ma_1_n_n_1, 1);
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.THEN, KN.THEN_EXCEPTION, MatchAction.ma_n_1_n_1, 1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }

		 }


		 /// <summary>
		 /// "returns" maps to RETURN here, and "language" is the only characteristic mapped to
		 /// SPHEADERSTRUCT.
		 /// </summary>
		 protected internal class PostgreSQL : SPHeaderStructure
		 {
			 protected internal PostgreSQL()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("language$", KN.SPHEADERSTRUCT);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("declare$", KN.DECLARE);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.RETURN);
			 }

			 /// <summary>
			 /// Procedures use the same BEGIN-then-AS order as Oracle functions, plus
			 /// characteristics, EXCEPTION and DECLARE, closing on END.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
						 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'begin' is found
					 }

					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 // For functions, BEGIN is detected by comparing the token's temporary
						 // matched keyword, not through checkIn. That registers nothing for BEGIN,
						 // while still setting beginFound and, through it, asFound.
						 SPHeaderStructure.beginFound = SPHeaderStructure.token.key.getTempMatchedKeyword().eq(KN.BEGIN);
						 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'begin' is found
					 }
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.RETURN, null, 1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }

		 }

		 /// <summary>
		 /// Like PostgreSQL, except "returns" maps to SPHEADERSTRUCT rather than RETURN.
		 /// </summary>
		 protected internal class Snowflake : SPHeaderStructure
		 {
			 protected internal Snowflake()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("language$", KN.SPHEADERSTRUCT);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("declare$", KN.DECLARE);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.SPHEADERSTRUCT);
			 }

			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
						 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'begin' is found
					 }

					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 // Once a procedure's BEGIN has been seen, EXCEPTION and DECLARE are no longer
					 // checked for the rest of that routine.
					 if (!SPHeaderStructure.beginFound)
					 {
						 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);
						 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 // Function handling mirrors PostgreSQL: BEGIN is read from the temporary matched
				 // keyword, and then AS, RETURN, EXCEPTION, DECLARE and END are checked.
				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = SPHeaderStructure.token.key.getTempMatchedKeyword().eq(KN.BEGIN);
						 SPHeaderStructure.asFound = SPHeaderStructure.asFound || SPHeaderStructure.beginFound; //if 'begin' is found
					 }
					 if (!SPHeaderStructure.asFound)
					 {
						 SPHeaderStructure.asFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.RETURN, null, 1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.EXCEPTION, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.DECLARE, MatchAction.ma_1_1_n_1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }

		 }

		 /// <summary>
		 /// Routines close on "end procedure" or "end function", matched as PROCEDURE_END and
		 /// FUNCTION_END. The " +" lets any number of spaces separate the two words.
		 /// </summary>
		 protected internal class Informix : SPHeaderStructure
		 {
			 protected internal Informix()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("is$", KN.AS);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("as$", KN.AS);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end +procedure$", KN.PROCEDURE_END);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returning$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("referencing$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("specific$", KN.SPHEADERSTRUCT);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end +function$", KN.FUNCTION_END);
			 }

			 /// <summary>
			 /// Procedures only register their closing PROCEDURE_END. Functions also check header
			 /// characteristics with no match action, then close on FUNCTION_END.
			 /// </summary>
			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.PROCEDURE_END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, null, 1);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.FUNCTION_END);

					 return;
				 }
			 }

		 }

		 /// <summary>
		 /// Has no "is" or "as" pattern, so the check methods here never use asFound.
		 /// </summary>
		 protected internal class Teradata : SPHeaderStructure
		 {
			 protected internal Teradata()
			 {
				 SPHeaderStructure.tempRexList = new MatchRulesRegex(KG.SP_HEADER_STRUCTURE);

				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("end$", KN.END);


				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("returns$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("specific$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("not +deterministic$", KN.SPHEADERSTRUCT);
				 SPHeaderStructure.tempRexList.addStructTemporaryRegex("dynamic +result +sets$", KN.SPHEADERSTRUCT);
			 }

			 protected internal override void checkSPHeaderStructure()
			 {
				 base.checkSPHeaderStructure();

				 // Read before the block checks so that BEGIN or END used as a function call can
				 // be skipped. The base push above has already happened by this point.
				 Token next = SPHeaderStructure.token.getNextNonEmpty();

				 if (SPHeaderStructure.token.eq(KN.BEGIN, KN.END) && next.eq("("))
				 { //BEGIN/END in SQL query
					 return;
				 }

				 // Procedures and functions follow the DB2 scheme: BEGIN once per routine,
				 // characteristics on every token, END closes the block.
				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_PROCEDURE))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }

				 if (SPHeaderStructure.currentStartBlockToken.isAlso(KN.CREATE_FUNCTION))
				 {
					 if (!SPHeaderStructure.beginFound)
					 {
						 SPHeaderStructure.beginFound = StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.BEGIN, MatchAction.ma_1_1_n_1);
					 }

					 StructureHelper.checkIn(KG.SP_HEADER_STRUCTURE, KN.SPHEADERSTRUCT, MatchAction.ma_1_n_n_n);

					 StructureHelper.checkEnd(KG.SP_HEADER_STRUCTURE, KN.END);

					 return;
				 }
			 }

		 }

	}

}

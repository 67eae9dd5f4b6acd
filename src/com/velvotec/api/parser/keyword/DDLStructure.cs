/*
 * Classifies the tokens of DDL statements such as ALTER TABLE, CREATE TRIGGER, CREATE VIEW, CREATE
 * TABLE/INDEX and cursors as structural keywords and registers them for alignment. initParser must
 * run first: it builds the user-defined CREATE keyword rules, then picks a dialect subclass and
 * sorts the shared regex list. The base constructor creates the common patterns and the subclass
 * constructor appends its own. parseDDLStructure is then called once per token with the caller's
 * structure stack. All state is held in static fields, so only one parser configuration is active
 * at a time.
 */
namespace com.velvotec.api.parser.keyword {

	using KG = com.velvotec.api.enums.KG;
	using KN = com.velvotec.api.enums.KN;
	using DB = com.velvotec.api.enums.DB;
	using RegexAction = com.velvotec.api.enums.RegexAction;
	using com.velvotec.api.tokens.token;

	using com.velvotec.api.parser.regex;

	// class DDLStructure
	public class DDLStructure {

		protected internal const KG KWG = KG.DDL_STRUCTURE;
		/// <summary>
		/// Created by the base constructor and extended by a dialect constructor. C# runs the base
		/// constructor first, so creating a new parser always discards the previous dialect's
		/// patterns.
		/// </summary>
		protected internal static MatchRulesRegex rexList;
		/// <summary>
		/// Rebuilt from the user option on every initParser call, even when the database has not
		/// changed.
		/// </summary>
		protected internal static MatchRulesRegex rexListCreate;
		protected internal static TokenList tokenlist;
		protected internal static DDLStructure parser;
		/// <summary>
		/// Assigned on each parseDDLStructure call. getCurrentStack reads its last element, so an
		/// empty list throws ArgumentOutOfRangeException.
		/// </summary>
		protected internal static System.Collections.Generic.IList<Token> structStack;
		protected internal static Token token;
		protected internal static DB saveCurrentDB;
		protected internal static bool beginFound = false;
		/// <summary>
		/// Set once an AS (view) or IS (cursor) has been handled under the current master. It is
		/// reset to false only when a new DDL_MASTER token is pushed.
		/// </summary>
		protected internal static bool asFound = false;
		protected internal static bool cursor_IS_Found = false;

		/// <summary>
		/// Registers the patterns shared by all dialects. " +" allows one or more spaces between
		/// words, so "alter   column foo" matches alter +column +(\S+) and captures foo. Patterns
		/// ending in "$" are anchored at the end. Several trigger event patterns map to the same
		/// KN.FOR_INSERT_UPDATE_DELETE.
		/// </summary>
		protected DDLStructure() {
			rexList = new MatchRulesRegex(KG.DDL_STRUCTURE);
			rexList.addStructTemporaryRegex("add +column +(\\S+)", KN.ADD_COLUMN);
			rexList.addStructTemporaryRegex("alter +column +(\\S+)", KN.ALTER_COLUMN);
			rexList.addStructTemporaryRegex("drop +column +(\\S+)", KN.DROP_COLUMN);
			rexList.addStructTemporaryRegex("add +constraint +(\\S+)", KN.ADD_CONSTRAINT);
			rexList.addStructTemporaryRegex("drop +constraint +(\\S+)", KN.DROP_CONSTRAINT);
			rexList.addStructTemporaryRegex("as$", KN.AS);
			rexList.addStructTemporaryRegex("is$", KN.IS);
			rexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
			rexList.addStructTemporaryRegex("on$", KN.ON);
			rexList.addStructTemporaryRegex("referencing +new$", KN.REFERENCING);
			rexList.addStructTemporaryRegex("referencing +old$", KN.REFERENCING);
			rexList.addStructTemporaryRegex("for +(?:insert|update|delete)$", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("instead +of +(?:insert|update|delete)$", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("no +cascade +before +(?:insert|update|delete)$", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("before +(?:insert|update|delete)$", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("before +(?:insert|update|delete) +or +(?:insert|update|delete)", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("before +(?:insert|update|delete) +or +(?:insert|update|delete) +or +(?:insert|update|delete)", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("after +(?:insert|update|delete)", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("after +(?:insert|update|delete) +or +(?:insert|update|delete)", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("after +(?:insert|update|delete) +or +(?:insert|update|delete) +or +(?:insert|update|delete)", KN.FOR_INSERT_UPDATE_DELETE);
			rexList.addStructTemporaryRegex("for +each +row$", KN.FOR_EACH_ROW);
			rexList.addStructTemporaryRegex("for +each +statement$", KN.FOR_EACH_ROW);
		}

		/// <summary>
		/// The checks run in a fixed order. A DDL_MASTER token opens a new structure and stops. A
		/// semicolon at the master's own bracket level may end the structure. Otherwise the token
		/// is tested against the clauses valid for the current master. ALTER TABLE clauses use
		/// argument 1, while trigger, view and cursor clauses use 0.
		/// </summary>
		protected internal virtual void checkDDLStructure() {
			if (token.isAlso(KG.DDL_MASTER)) {
				structStack.Add(token);
				asFound = false;
				return;
			}
			// The bracket-level comparison means a semicolon inside parentheses deeper than the
			// master never reaches checkEnd. When checkEnd returns true, no clause checks run for
			// this token.
			if (getCurrentStack().isAlso(KG.DDL_MASTER) && token.getBracketLevel() == getCurrentStack().getBracketLevel() && StructureHelper.checkEnd(KG.DDL_STRUCTURE, KN.SEMICOLON)) {
				return;
			}
			if (getCurrentStack().isAlso(KN.ALTER_TABLE)) {
				StructureHelper.checkKNInStructureSetAlignToken(KG.DDL_STRUCTURE, KN.ADD_COLUMN, 1);
				StructureHelper.checkKNInStructureSetAlignToken(KG.DDL_STRUCTURE, KN.ALTER_COLUMN, 1);
				StructureHelper.checkKNInStructureSetAlignToken(KG.DDL_STRUCTURE, KN.DROP_COLUMN, 1);
				// ADD CONSTRAINT is the only ALTER TABLE clause that uses a MatchAction with
				// RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST. The other column and constraint
				// clauses go through checkKNInStructureSetAlignToken.
				StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.ADD_CONSTRAINT, new MatchAction(RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST), 1);
				StructureHelper.checkKNInStructureSetAlignToken(KG.DDL_STRUCTURE, KN.DROP_CONSTRAINT, 1);
				return;
			}
			// The trigger block has no return, so control falls through to the view test below.
			if (getCurrentStack().isAlso(KN.CREATE_TRIGGER)) {
				StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.FOR_EACH_ROW, MatchAction.ma_1_n_n_n, 0);
				StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.REFERENCING, MatchAction.ma_1_n_n_n, 0);
				StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.ON, MatchAction.ma_1_n_n_n, 0);
				StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.FOR_INSERT_UPDATE_DELETE, MatchAction.ma_1_n_n_n, 0);
			}
			if (getCurrentStack().isAlso(KN.CREATE_ALTER_VIEW)) {
				// Short-circuiting means that once asFound is true, checkIn is no longer called
				// for later tokens of the same view.
				asFound = asFound || StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.AS, MatchAction.ma_1_1_n_n, 0);
				return;
			}
		}

		/// <summary>
		/// Stores the token list and rebuilds the CREATE keyword rules. If gui.ist(saveCurrentDB)
		/// is true, it returns early and keeps the existing parser and rexList. Otherwise it
		/// records the new database and creates the matching dialect parser. Oracle and SAP HANA
		/// share Oracle. Azure, SQL Server and Sybase share SQLServer. Several PostgreSQL-family
		/// databases share PostgreSQL. Unlisted databases get the base class.
		/// </summary>
		public static void initParser(TokenList tl) {
			tokenlist = tl;

			OptionsApi gui = tokenlist.getGui();
			setGuiMatchRules(gui);

			if (gui.ist(saveCurrentDB)) {
				return;
			}

			saveCurrentDB = gui.getDb();

			switch (saveCurrentDB.innerEnumValue) {
			case com.velvotec.api.enums.DB.InnerEnum.ORACLE:
			case com.velvotec.api.enums.DB.InnerEnum.SAPHANA:
				parser = new Oracle();
				break;
			case com.velvotec.api.enums.DB.InnerEnum.AZURE:
			case com.velvotec.api.enums.DB.InnerEnum.SQLSERVER:
			case com.velvotec.api.enums.DB.InnerEnum.SYBASE:
				parser = new SQLServer();
				break;
			case com.velvotec.api.enums.DB.InnerEnum.POSTGRESQL:
			case com.velvotec.api.enums.DB.InnerEnum.REDSHIFT:
			case com.velvotec.api.enums.DB.InnerEnum.VERTICA:
			case com.velvotec.api.enums.DB.InnerEnum.YELLOWBRICK:
			case com.velvotec.api.enums.DB.InnerEnum.GREENPLUM:
			case com.velvotec.api.enums.DB.InnerEnum.DUCKDB:
				parser = new PostgreSQL();
				break;
			case com.velvotec.api.enums.DB.InnerEnum.TERADATA:
				parser = new Teradata();
				break;
			default:
				parser = new DDLStructure();
				break;
			}
			// Sorting happens only after the subclass constructor has appended its patterns, so
			// base and dialect patterns are ordered together.
			rexList.getRegexList().Sort();
		}

		protected internal static void setGuiMatchRules(OptionsApi gui) {
			rexListCreate = new MatchRulesRegex(KG.DDL_STRUCTURE);
			// The option is lowercased and split on "##". For example, "with   system
			// versioning##on commit" yields two entries. Entries that are blank after trimming are
			// skipped.
			System.Collections.Generic.IList<string> matchRxString = StringHelper.Split(gui.get(com.velvotec.api.options.Option.MY_CREATEKEYWORDLIST).ToLower(), "##", true);
			foreach (string s in matchRxString) {
				if (!s.Trim().Equals("")) {
					// Each run of spaces becomes " +", and "$" anchors the end. "with   system
					// versioning" therefore becomes "with +system +versioning$". The replacement "
					// +" contains no "$" group reference, so it is inserted literally.
					rexListCreate.addStructTemporaryRegex(System.Text.RegularExpressions.Regex.Replace(s, " +", " +") + "$", KN.UNDEF);
				}
			}
			rexListCreate.getRegexList().Sort();
		}

		public virtual Token getCurrentStack() {
			return structStack[structStack.Count - 1];
		}

		/// <summary>
		/// Tokens that rexList does not match get a second chance against the user CREATE keywords,
		/// but only under CREATE TABLE or CREATE INDEX. Such a token is aligned and the method
		/// returns without calling checkDDLStructure. Every other token goes to checkDDLStructure.
		/// </summary>
		public virtual void parseDDLStructure(System.Collections.Generic.IList<Token> ss, Token tok) {
			structStack = ss;
			token = tok;
			if (!rexList.match(token)) {
				if (getCurrentStack().isAlso(KN.CREATE_TABLE, KN.CREATE_INDEX)) {
					if (rexListCreate.match(token)) {
						// A token nested deeper than the master, such as a keyword inside the
						// column list of CREATE TABLE t ( ... ), is aligned to the first non-empty
						// token after the opening bracket. At the master's own level it is aligned
						// to the master token.
						if (token.getBracketLevel() > getCurrentStack().getBracketLevel()) {
							token.key.addAlignedKeyword(KG.DDL_STRUCTURE, KN.UNDEF, token.getBracket().getStartToken().getNextNonEmpty(), 0, MatchAction.ma_1_n_n_n);
						} else {
							token.key.addAlignedKeyword(KG.DDL_STRUCTURE, KN.UNDEF, getCurrentStack(), 0, MatchAction.ma_1_n_n_n);
						}
						return;
					}
				}
			}
			checkDDLStructure();
		}

		/// <summary>
		/// Adds PRIMARY INDEX and WITH NO DATA patterns. After the common checks, it looks for WITH
		/// NO DATA under CREATE TABLE.
		/// </summary>
		protected internal sealed class SQLServer : DDLStructure {
			public SQLServer() {
				DDLStructure.rexList.addStructTemporaryRegex("primary +index", KN.PRIMARY_INDEX);
				DDLStructure.rexList.addStructTemporaryRegex("with +no +data", KN.WITH_NO_DATA);
			}

			/// <summary>
			/// The base checks run first, so a DDL_MASTER token is pushed before the CREATE TABLE
			/// test reads the stack top.
			/// </summary>
			protected internal override void checkDDLStructure() {
				base.checkDDLStructure();
				if (getCurrentStack().isAlso(KN.CREATE_TABLE)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.WITH_NO_DATA, MatchAction.ma_1_n_n_n, 0);
					return;
				}
			}
		}

		/// <summary>
		/// Registers the same patterns and performs the same CREATE TABLE check as SQLServer.
		/// </summary>
		protected internal sealed class Teradata : DDLStructure {
			public Teradata() {
				DDLStructure.rexList.addStructTemporaryRegex("primary +index", KN.PRIMARY_INDEX);
				DDLStructure.rexList.addStructTemporaryRegex("with +no +data", KN.WITH_NO_DATA);
			}

			protected internal override void checkDDLStructure() {
				base.checkDDLStructure();
				if (getCurrentStack().isAlso(KN.CREATE_TABLE)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.WITH_NO_DATA, MatchAction.ma_1_n_n_n, 0);
					return;
				}
			}
		}

		/// <summary>
		/// ENABLE/DISABLE CONSTRAINT are mapped to KN.ADD_CONSTRAINT, so they are handled by the
		/// ALTER TABLE branch. The trigger patterns capture up to three OR-joined events plus the
		/// table name after ON.
		/// </summary>
		protected internal class Oracle : DDLStructure {

			protected internal Oracle() {
				DDLStructure.rexList.addStructTemporaryRegex("enable +constraint +(\\S+)", KN.ADD_CONSTRAINT);
				DDLStructure.rexList.addStructTemporaryRegex("disable +constraint +(\\S+)", KN.ADD_CONSTRAINT);
				DDLStructure.rexList.addStructTemporaryRegex("on$", KN.ON);
				DDLStructure.rexList.addStructTemporaryRegex("return$", KN.RETURN);

				string after = "after +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				after = "after +(update|insert|delete) +or +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				after = "after +(update|insert|delete) +or +(update|insert|delete) +or +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				string before = "before +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);

				before = "before +(update|insert|delete) +or +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);

				before = "before +(update|insert|delete) +or +(update|insert|delete) +or +(update|insert|delete) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);
			}

			/// <summary>
			/// After the common checks, adds trigger timing (argument 1), ON for CREATE INDEX, and
			/// IS/RETURN for cursors. The cursor IS check reuses asFound, so only its first match
			/// is processed.
			/// </summary>
			protected internal override void checkDDLStructure() {
				base.checkDDLStructure();
				if (getCurrentStack().isAlso(KN.CREATE_TRIGGER)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.BEFORE_TRIGGER, MatchAction.ma_1_n_n_n, 1);
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.AFTER_TRIGGER, MatchAction.ma_1_n_n_n, 1);
					return;
				}
				if (getCurrentStack().isAlso(KN.CREATE_INDEX)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.ON, MatchAction.ma_1_n_n_n, 0);
					return;
				}
				if (getCurrentStack().isAlso(KN.CURSOR)) {
					asFound = asFound || StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.IS, MatchAction.ma_n_1_n_1, 0);
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.RETURN, MatchAction.ma_1_n_n_n, 0);
					return;
				}
			}
		}

		/// <summary>
		/// Mirrors Oracle, but adds TRUNCATE as a trigger event and uses RETURNS instead of RETURN,
		/// with variants for TABLE and SETOF.
		/// </summary>
		protected internal class PostgreSQL : DDLStructure {

			protected internal PostgreSQL() {
				DDLStructure.rexList.addStructTemporaryRegex("enable +constraint +(\\S+)", KN.ADD_CONSTRAINT);
				DDLStructure.rexList.addStructTemporaryRegex("disable +constraint +(\\S+)", KN.ADD_CONSTRAINT);
				DDLStructure.rexList.addStructTemporaryRegex("on$", KN.ON);
				DDLStructure.rexList.addStructTemporaryRegex("returns$", KN.RETURN);
				DDLStructure.rexList.addStructTemporaryRegex("returns$ +table", KN.RETURN);
				DDLStructure.rexList.addStructTemporaryRegex("returns$ +setof +(\\S+)", KN.RETURN);

				string after = "after +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				after = "after +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				after = "after +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(after, KN.AFTER_TRIGGER);

				string before = "before +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);

				before = "before +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);

				before = "before +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +or +(update|insert|delete|truncate) +on +(\\S+)";
				DDLStructure.rexList.addStructTemporaryRegex(before, KN.BEFORE_TRIGGER);
			}

			/// <summary>
			/// Uses the same check sequence as Oracle, including the asFound short-circuit for the
			/// cursor IS keyword.
			/// </summary>
			protected internal override void checkDDLStructure() {
				base.checkDDLStructure();
				if (getCurrentStack().isAlso(KN.CREATE_TRIGGER)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.BEFORE_TRIGGER, MatchAction.ma_1_n_n_n, 1);
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.AFTER_TRIGGER, MatchAction.ma_1_n_n_n, 1);
					return;
				}
				if (getCurrentStack().isAlso(KN.CREATE_INDEX)) {
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.ON, MatchAction.ma_1_n_n_n, 0);
					return;
				}
				if (getCurrentStack().isAlso(KN.CURSOR)) {
					asFound = asFound || StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.IS, MatchAction.ma_n_1_n_1, 0);
					StructureHelper.checkIn(KG.DDL_STRUCTURE, KN.RETURN, MatchAction.ma_1_n_n_n, 0);
					return;
				}
			}
		}
	}
}

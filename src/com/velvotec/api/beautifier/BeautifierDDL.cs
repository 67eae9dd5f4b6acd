/*
 * Sets line breaks and indentation for the tokens of DDL statements. init stores the token list
 * and its options in static fields that every instance shares, so it must run before applyGui.
 * applyGui first carries the commas-per-line counter forward. It then passes the token through a
 * fixed chain of handlers: keyword alignment, concatenation, opening bracket, closing bracket and
 * comma. The first handler that claims the token ends the chain. The Informix subclass applies its
 * own comma, BEGIN and IS/AS rules only when the base chain returns false.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier
{
	/*
	Doing any layout job for a CreateTableStmt,AlterTableStmt; does also alignment 
	*/
	public class BeautifierDDL
	{
		/// <summary>
		/// These fields are static, so each init call replaces the options and token list for every
		/// instance, including ones created earlier.
		/// </summary>
		protected internal static OptionsApi gui;
		protected internal static TokenList tokenlist;
		protected internal static BeautifierDDL beautifier;

		/// <summary>
		/// Returns a fresh instance but also overwrites the shared statics, so the most recent
		/// token list wins.
		/// </summary>
		protected internal static BeautifierDDL init(TokenList tl)
		{
			tokenlist = tl;
			gui = tl.getGui();
			beautifier = new BeautifierDDL();
			return beautifier;
		}


		/// <summary>
		/// Claims every delimiter, not just aligned ones, so beautifyFlowControl stops at any
		/// delimiter before the align-to-another-token rule.
		/// </summary>
		private static bool beautifyDelimiter(Token token)
		{
			if (!token.roleToken.isDelimiter())
			{
				return false;
			}
			if (token.key.isAlignedToAToken() && token.key.getAlignToken().eq(KG.DDL_MASTER))
			{
				token.ind.alignAndLock(token.key.getAlignToken(), 0, 0);
				// With both options set the delimiter gets one break before and two after; with
				// neither set it gets zero before and one after.
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_SEMIKOLON) ? 1 : 0), (gui.ist(Option.LBA_SEMIKOLON_DOUBLE) ? 2 : 1));
			}
			return true;
		}

		/// <summary>
		/// Brackets are tested in a fixed order: subquery, DDL parameter list, CASE, then the
		/// bracket's own flags. Every "(" is claimed.
		/// </summary>
		private static bool beautifyOpenBracket(Token token)
		{
			if (token.notEq("("))
			{
				return false;
			}
			Bracket thebr = token.getBracket();
			if (thebr.isSurroundsSQL())
			{
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_SELECTBRACKET) ? 1 : 0), (gui.ist(Option.LBA_SELECTBRACKET) ? 1 : 0));
				token.ind.setIndent(0, (gui.ist(Option.IND_AFT_SELECTBR) ? 1 : 0));
				return true;
			}
			if (thebr.isSurroundsDDLCreateParms())
			{
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_OPENCREATEBRACKET) ? 1 : 0), (gui.ist(Option.LBA_OPENCREATEBRACKET) ? 1 : 0));
				// The parameter bracket is locked to the DDL start token, with one extra level
				// before it when the outside-indent option is on.
				token.ind.alignAndLock(token.getDDL(), (gui.ist(Option.IND_CREATEBRACKETOUTSIDE) ? 1 : 0), 0);
				if (gui.ist(Option.IND_CREATEBRACKETINSIDE))
				{
					token.ind.setIndent(null, 1);
				}
				return true;
			}
			if (thebr.isSurroundsCase())
			{
				// without CASE Statement
				Beautifier.beautifyLinebreakCaseBracket(token);
				if (gui.ist(Option.IND_CASEBRACKET))
				{
					token.ind.setIndent(null, 1);
				}
				if (gui.ist(Option.LBB_OPENCASEBRACKET))
				{
					// The extra level before is skipped when the bracket directly follows a comma.
					if (!token.getLastNonEmpty().eq(","))
					{
						token.ind.setIndent(1, null);
					}
				}
				return true;
			}

			token.ind.setIndent((thebr.isPrimaryIndentIncreaseBefore() ? 1 : 0), (thebr.isPrimaryIndentIncreaseAfter() ? 1 : 0));

			// v21
			token.lbr.setBeforeAfter((thebr.hasLbb() ? 1 : 0), (thebr.hasLba() ? 1 : 0));
			return true;
		}

		protected internal virtual void beautifyCommaIndent(Token tComma)
		{
		}

		/// <summary>
		/// Counts the comma on its line and in its bracket before assigning breaks, but only for
		/// commas the bracket allows to break.
		/// </summary>
		protected internal virtual void beautifyCommaLinebreak(Token tComma)
		{
			if (!tComma.commaInBracketCanGetLinebreak())
			{
				return;
			}
			tComma.now.increaseCommasPerLine();
			tComma.getBracket().increaseNowNbrCommas();
			tComma.lbr.setBeforeAfter((gui.ist(Option.LBB_COMMA_DDL) ? 1 : 0), (gui.ist(Option.LBA_COMMA_DDL) ? 1 : 0));
		}

		/// <summary>
		/// The count passes from the previous non-empty token. For example, a count of 2 stays 2 on
		/// the same line and is reset when this token starts a new line.
		/// </summary>
		private static void initCommaCounter(Token token)
		{
			Token lastNonEmptyOnSameLevel = token.getLastNonEmpty();
			token.now.setCommasPerLine(lastNonEmptyOnSameLevel.now.getCommasPerLine());
			if (token.hasLinebreak())
			{
				token.now.resetCommasPerLine();
			}
		}

		protected internal virtual bool applyGui(Token token)
		{
			// Runs before the format-zone check, so the counter keeps propagating through tokens
			// that are otherwise left alone.
			initCommaCounter(token);
			if (token.roleToken.isNotInFormatZone())
			{// protect and repair toke
				return false;
			}
			// A value of -1 after the previous token forces zero breaks before this one.
			if (token.getLastNonEmpty().lbr.getNbrOfLinebreaksAfterT() == -1)
			{
				token.lbr.setNbrOfLinebreaksBeforeT(0);
			}
			// DDL master tokens are claimed without any change, so no later rule touches them.
			if (token.isAlso(KG.DDL_MASTER))
			{
				return true;
			}
			if (beautifyFlowControl(token))
			{
				return true;
			}

			if (Beautifier.beautifyConcat(token))
			{
				return true;
			}
			if (beautifyOpenBracket(token))
			{
				return true;
			}
			if (beautifyCloseBracket(token))
			{
				return true;
			}
			if (token.eq(","))
			{
				beautifyCommaLinebreak(token);
				beautifyCommaIndent(token);
				return true;
			}
			return false;
		}


		/// <summary>
		/// A token aligned to itself is claimed and left as is. A token aligned to another token is
		/// locked to it with that token's increment.
		/// </summary>
		private bool beautifyFlowControl(Token token)
		{
			if (!token.key.isAlignedToAToken())
			{
				return false;
			}
			if (token.key.isAlignedToItself())
			{
				return true;
			}
			if (beautifyDelimiter(token))
			{
				return true;
			}
			if (token.key.isAlignedToAnotherToken())
			{
				token.ind.alignAndLock(token.key.getAlignToken(), token.key.getAlignIncrement(), 0);
				return true;
			}
			return false;
		}

		private bool beautifyCloseBracket(Token token)
		{
			if (token.notEq(")"))
			{
				return false;
			}
			Bracket thebr = token.getBracket();
			// Every ")" is first locked to its opening bracket token; the type-specific rules
			// below only add breaks or indent changes.
			token.ind.alignAndLock(thebr.getStartToken(), 0, 0);
			if (thebr.isSurroundsSQL())
			{
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_CLOSESELECTBRACKET) ? 1 : 0), (gui.ist(Option.LBA_CLOSESELECTBRACKET) ? 1 : 0));
				return true;
			}
			if (thebr.isSurroundsDDLCreateParms())
			{
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_CLOSECREATEBRACKET) ? 1 : 0), (gui.ist(Option.LBA_CLOSECREATEBRACKET) ? 1 : 0));
				if (gui.ist(Option.IND_CREATEBRACKETOUTSIDE))
				{
					// Undoes the extra level that the opening create bracket added outside.
					token.ind.setIndent(null, -1);
				}
				return true;
			}
			if (thebr.isSurroundsCase())
			{
				token.lbr.setBeforeAfter((gui.ist(Option.LBB_CLOSECASEBRACKET) ? 1 : 0), (gui.ist(Option.LBA_CLOSECASEBRACKET) ? 1 : 0));
				return true;
			}
			token.lbr.setBeforeAfter((thebr.hasLbb() ? 1 : 0), (thebr.hasLba() ? 1 : 0));
			// Reverses an increase the opening bracket made before itself.
			if (thebr.isPrimaryIndentIncreaseBefore())
			{
				token.ind.setIndent(null, -1);
			}
			return true;
		}


		public sealed class Informix:BeautifierDDL
		{
			protected internal override bool applyGui(Token token)
			{
				if (base.applyGui(token))
				{
					return true;
				}
				// The base returns false for tokens outside the format zone; claiming them here
				// keeps the Informix rules away from them.
				if (token.roleToken.isNotInFormatZone())
				{// protect and repair toke
					return true;
				}
				if (token.eq(",") && token.commaInBracketCanGetLinebreak())
				{
					token.lbr.setBeforeAfter((gui.ist(Option.LBB_COMMA) ? 1 : 0), (gui.ist(Option.LBA_COMMA) ? 1 : 0));
					return true;
				}
				if (token.isAlso(KN.BEGIN ))
				{
					token.lbr.setBeforeAfter(1, 1);
					token.ind.setIndent(null, 1);
					return true;
				}
				// IS or AS not followed by NULL or NOT stands on its own line, one level left,
				// with the following code indented. So "x IS NULL" keeps its layout.
				if (token.eqLc("is", "as"))
				{
					if (!token.getNextNonEmpty().eqLc("null", "not"))
					{
						token.lbr.setBeforeAfter(1, 1);
						token.ind.setIndent(-1, 1);
					}
					return true;
				}
				return false;
			}
		}// end of Informix

	}// eof class BeautifierDDL
}// eof namespace

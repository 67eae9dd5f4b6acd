using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.tokens
{
	/// <summary>
	/// A pair of brackets "(" ... ")" in the token list; index 0 / level 0 is the zero bracket b0 around the whole SQL.
	/// Its categories (set by BracketCategory / ReservedWord) tell the beautifier how to break and indent the bracket.
	/// </summary>
	public class Bracket
	{
		private readonly Token startToken;      // the opening bracket token ( t0 for b0 )
		private readonly int index;             // position in the bracket list
		private readonly int level;             // nesting level, 0 = outside of all brackets
		private readonly Bracket outerBracket;  // enclosing bracket ( null for b0 )
		internal Bracket nextBracket;           // next bracket in the list, set by BracketList

		private int nbrCommas;                  // commas directly inside the bracket
		private int nowNbrCommas;               // commas passed so far while beautifying
		private bool lbb;                       // line break before the opening bracket
		private bool lba;                       // line break after the opening bracket
		private bool forXML;
		private bool primaryIndentIncreaseAfter;
		private bool primaryIndentIncreaseBefore;
		private bool primaryIndentToCursor;
		private bool surroundsAnalytic;
		private bool surroundsCTECols;
		private bool surroundsCase;
		private bool surroundsCommaList;
		private bool surroundsCondition;
		private bool surroundsDDLCreateParms;
		private bool surroundsFunctionList;
		private bool surroundsInsertValues;
		private bool surroundsSPParms;
		private bool surroundsSQL;

		public Bracket(Token t, int i, Bracket outer)
		{
			startToken = t;
			index = i;
			outerBracket = outer;
			level = (outer == null) ? 0 : outer.getLevel() + 1;
		}

		private void addStack(object o)
		{
			if (TokenDebug.isDebug())
			{
				startToken.dbg.addStack("Brix " + index + ": " + o);
			}
		}

		public virtual int getIndex() { return index; }

		public virtual int getLevel() { return level; }

		public virtual Token getStartToken() { return startToken; }

		public virtual Bracket getOuterBracket() { return outerBracket; }

		public virtual Bracket getNextBracket()
		{
			return nextBracket ?? startToken.getTokenlist().getZero().b0;
		}

		public virtual int getNbrCommas() { return nbrCommas; }

		public virtual void incrementNbrCommas() { nbrCommas++; }

		public virtual int getNowNbrCommas() { return nowNbrCommas; }

		public virtual void setNowNbrCommas(int i) { nowNbrCommas = i; }

		public virtual void increaseNowNbrCommas() { nowNbrCommas++; }

		public virtual bool hasLbb() { return lbb; }

		public virtual bool hasLba() { return lba; }

		/// <param name="before"> line break before the opening bracket </param>
		/// <param name="after"> line break after the opening bracket </param>
		public virtual void setLB(bool before, bool after)
		{
			addStack("LB " + before + " " + after);
			lbb = before;
			lba = after;
		}

		public virtual bool isForXML() { return forXML; }

		public virtual void setForXML(bool b) { addStack("ForXML " + b); forXML = b; }

		public virtual bool isPrimaryIndentIncreaseAfter() { return primaryIndentIncreaseAfter; }

		public virtual void setPrimaryIndentIncreaseAfter(bool b) { addStack("IndIncAfter " + b); primaryIndentIncreaseAfter = b; }

		public virtual bool isPrimaryIndentIncreaseBefore() { return primaryIndentIncreaseBefore; }

		public virtual void setPrimaryIndentIncreaseBefore(bool b) { addStack("IndIncBefore " + b); primaryIndentIncreaseBefore = b; }

		public virtual bool isPrimaryIndentToCursor() { return primaryIndentToCursor; }

		public virtual void setPrimaryIndentToCursor(bool b) { addStack("Ind2Cursor " + b); primaryIndentToCursor = b; }

		public virtual bool isSurroundsAnalytic() { return surroundsAnalytic; }

		public virtual void setSurroundsAnalytic(bool b) { addStack("Analytic " + b); surroundsAnalytic = b; }

		public virtual bool isSurroundsCTECols() { return surroundsCTECols; }

		public virtual void setSurroundsCTECols(bool b) { addStack("CTECols " + b); surroundsCTECols = b; }

		public virtual bool isSurroundsCase() { return surroundsCase; }

		public virtual void setSurroundsCase(bool b) { addStack("Case " + b); surroundsCase = b; }

		public virtual bool isSurroundsCommaList() { return surroundsCommaList; }

		public virtual void setSurroundsCommaList(bool b) { addStack("CommaList " + b); surroundsCommaList = b; }

		public virtual bool isSurroundsCondition() { return surroundsCondition; }

		public virtual void setSurroundsCondition(bool b) { addStack("Condition " + b); surroundsCondition = b; }

		public virtual bool isSurroundsDDLCreateParms() { return surroundsDDLCreateParms; }

		public virtual void setSurroundsDDLCreateParms(bool b) { addStack("DDLCreateParms " + b); surroundsDDLCreateParms = b; }

		public virtual bool isSurroundsFunctionList() { return surroundsFunctionList; }

		public virtual void setSurroundsFunctionList(bool b) { addStack("FunctionList " + b); surroundsFunctionList = b; }

		public virtual bool isSurroundsInsertValues() { return surroundsInsertValues; }

		public virtual void setSurroundsInsertValues(bool b) { addStack("InsertValues " + b); surroundsInsertValues = b; }

		public virtual bool isSurroundsSPParms() { return surroundsSPParms; }

		public virtual void setSurroundsSPParms(bool b) { addStack("SPParms " + b); surroundsSPParms = b; }

		public virtual bool isSurroundsSQL() { return surroundsSQL; }

		public virtual void setSurroundsSQL(bool b) { addStack("SQL " + b); surroundsSQL = b; }
	}
}

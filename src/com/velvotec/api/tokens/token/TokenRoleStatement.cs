/*
 * Records, for one token, where it sits in several nested regions of a parsed script: root SQL,
 * SQL, SQL with semicolon, stored procedure, DDL, and small SQL and CASE parts. Each region has a
 * Status that starts OUTSIDE and is moved only by the setStart, setIn and setEnd calls; the query
 * methods read it back. A start and an end on the same token merge into START_AND_END only when
 * setStart comes first. When TokenDebug is on, each setter records a debug stack first.
 */
using com.velvotec.api.enums;
using com.velvotec.utilities.java;

using System.Collections.Generic;


namespace com.velvotec.api.tokens.token
{
	public class TokenRoleStatement
	{

		/// <summary>
		/// Each field holds this token's Status for one region and stays OUTSIDE until a setter
		/// below changes it.
		/// </summary>
		private com.velvotec.api.enums.Status inDDL;
		private com.velvotec.api.enums.Status inSQL;
		private com.velvotec.api.enums.Status inSQLSemicolon;
		private com.velvotec.api.enums.Status inSP;
		private com.velvotec.api.enums.Status inSmallSQL;
		private com.velvotec.api.enums.Status inSmallCASE;
		private com.velvotec.api.enums.Status inRootSQL;

		private readonly Token token;

		internal TokenRoleStatement(Token t)
		{
			this.token = t;
			this.inSmallSQL = Status.OUTSIDE;
			this.inSmallCASE = Status.OUTSIDE;
			this.inRootSQL = Status.OUTSIDE;
			this.inSP = Status.OUTSIDE;
			this.inSQL = Status.OUTSIDE;
			this.inSQLSemicolon = Status.OUTSIDE;
			this.inDDL = Status.OUTSIDE;
		}

		public virtual bool isEndRootSQL()
		{
			return inRootSQL == Status.END || inRootSQL == Status.START_AND_END;
		}

		public virtual bool isEndSQL()
		{
			return inSQL == Status.END || inSQL == Status.START_AND_END;
		}

		public virtual bool isEndDDL()
		{
			return inDDL == Status.END || inDDL == Status.START_AND_END;
		}

		public virtual bool isEndSP()
		{
			return inSP == Status.END || inSP == Status.START_AND_END;
		}

		/// <summary>
		/// START, START_AND_END, INSIDE and END all count as inside, so a region's first and last
		/// tokens belong to it; OUTSIDE does not.
		/// </summary>
		private bool isIn(com.velvotec.api.enums.Status ts)
		{
			return (ts == Status.START || ts == Status.START_AND_END || ts == Status.INSIDE || ts == Status.END);
		}


		public virtual bool isInSPorDDL()
		{
			return isInSP() || isInDDL();
		}

		public virtual bool isInDDL()
		{
			return isIn(inDDL);
		}


		/// <summary>
		/// True for DDL tokens that are not inside any SQL region, including SQL start or end
		/// tokens.
		/// </summary>
		public virtual bool isInDDLAndNotInSQL()
		{
			return isIn(inDDL) && !isIn(inSQL);
		}

		/// <summary>
		/// Gives the same result as isInSQL.
		/// </summary>
		public virtual bool isSQL()
		{
			return isInSQL();
		}
		/// <summary>
		/// Gives the same result as isInSP.
		/// </summary>
		public virtual bool isSP()
		{
			return isIn(inSP);
		}

		public virtual bool isInSQL()
		{
			return isIn(inSQL);
		}

		public virtual bool isInSQLSemicolon()
		{
			return isIn(inSQLSemicolon);
		}

		public virtual bool isNotInSQL()
		{
			return !isInSQL();
		}

		public virtual bool isNotInDDL()
		{
			return !isIn(inDDL);
		}

		public virtual bool isInSP()
		{
			return isIn(inSP);
		}

		public virtual bool isNotInSP()
		{
			return !isIn(inSP);
		}

		public virtual bool isInSmallSQL()
		{
			return isIn(inSmallSQL);
		}

		public virtual bool isInSmallSQLorCASE()
		{
			return isIn(inSmallSQL) || isIn(inSmallCASE);
		}

		public virtual bool isInSmallCASE()
		{
			return isIn(inSmallCASE);
		}

		/// <summary>
		/// START_AND_END satisfies both the start and the end checks, so a one-token region reports
		/// both.
		/// </summary>
		public virtual bool isStartRootSQL()
		{
			return inRootSQL == Status.START || inRootSQL == Status.START_AND_END;
		}

		public virtual bool isStartSQL()
		{
			return inSQL == Status.START || inSQL == Status.START_AND_END;
		}

		public virtual bool isStartDDL()
		{
			return inDDL == Status.START || inDDL == Status.START_AND_END;
		}

		public virtual bool isStartSP()
		{
			return inSP == Status.START || inSP == Status.START_AND_END;
		}


		public virtual void setEndRootSQL(IList<Token> sqlStack)
		{

			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}


			// If setStartRootSQL already ran on this token, the start is kept by merging into
			// START_AND_END; any other value, even INSIDE, becomes END.
			if (inRootSQL == Status.START)
			{
				inRootSQL = Status.START_AND_END;
			}
			else
			{
				//already SET
				inRootSQL = Status.END;
			}

			// Pops the caller's list from its end until it is empty, so the caller sees it
			// cleared; each popped token that is also SQL_MASTER calls setEndSQL on this token,
			// not on the popped token.
			while (sqlStack.Count > 0)
			{
				//pop
				Token t = sqlStack[sqlStack.Count - 1];
				sqlStack.RemoveAt(sqlStack.Count - 1);
				if (t.isAlso(KG.SQL_MASTER))
				{
					setEndSQL();
				}
			}
		}

		public virtual void setEndSQL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}

			// Same merge as the root SQL end: START becomes START_AND_END, anything else becomes
			// END.
			if (inSQL == Status.START)
			{
				inSQL = Status.START_AND_END;
			}
			else
			{
				//already SET
				inSQL = Status.END;
			}
		}

		public virtual void setEndDDL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}

			if (inDDL == Status.START)
			{
				inDDL = Status.START_AND_END;
			}
			else
			{
				//already SET
				inDDL = Status.END;
			}
		}

		public virtual void setEndSP()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}

			if (inSP == Status.START)
			{
				inSP = Status.START_AND_END;
			}
			else
			{
				//already SET
				inSP = Status.END;
			}
		}

		/// <summary>
		/// Sets INSIDE outright, overwriting any START or END already set on this token, so call it
		/// before the start or end setters when a token needs both.
		/// </summary>
		public virtual void setInSQL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSQL = Status.INSIDE;
		}

		public virtual void setInSQLSemicolon()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSQLSemicolon = Status.INSIDE;
		}

		public virtual void setInDDL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inDDL = Status.INSIDE;
		}


		public virtual void setInSP()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSP = Status.INSIDE;
		}


		public virtual void setInSmallSQL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSmallSQL = Status.INSIDE;
		}

		public virtual void setInSmallCASE()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSmallCASE = Status.INSIDE;
		}

		public virtual void setStartRootSQL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			// Overwrites any earlier status, so calling setEndRootSQL before this loses the end
			// mark.
			inRootSQL = Status.START;
		}

		public virtual void setStartSQL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSQL = Status.START;
		}

		public virtual void setStartDDL()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inDDL = Status.START;
		}

		public virtual void setStartSP()
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(true);
			}
			inSP = Status.START;
		}

		/// <summary>
		/// True only when the token's master SQL keyword matches one of kn and sits at the same
		/// bracket level; a master keyword at level 1 with this token at level 2 gives false.
		/// </summary>
		public virtual bool isInSQLMasterKeywordSameLvl(params KN[] kn)
		{
			Token masterKW = token.getMasterKeywordSQL();
			return masterKW.isAlso(kn) && masterKW.getBracketLevel() == token.getBracketLevel();
		}
		/// <summary>
		/// Same check as above, but against the token's stored procedure header from getSPS.
		/// </summary>
		public virtual bool isInSPHeaderSameLvl(params KN[] kn)
		{
			Token spHeader = token.getSPS();
			return spHeader.isAlso(kn) && spHeader.getBracketLevel() == token.getBracketLevel();
		}

	}
}

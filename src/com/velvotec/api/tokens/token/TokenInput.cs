/*
 * Holds running counts of blanks and linebreaks for one token, growing them through the add
 * methods and logging each change to the owning token's debug stack while debugging is on.
 */
namespace com.velvotec.api.tokens.token
{
	using com.velvotec.utilities.java;

	public class TokenInput
	{
		private int nbrOfBlanks = 0;
		private int nbrOfLinebreaks = 0;
		private readonly Token token;

		public TokenInput(Token t)
		{
			this.token = t;
		}

		public virtual void addNbrOfBlanksInputSQL(int i)
		{
			nbrOfBlanks = nbrOfBlanks + i;
			if (TokenDebug.isDebug())
			{
				// Logs the increment and the new total, so adding 2 to 3 records "+2=5".
				this.token.dbg.addStack("+" + i.ToString() + "=" + nbrOfBlanks.ToString());
			}
		}

		public virtual void setNbrOfBlanks(int i)
		{
			if (TokenDebug.isDebug())
			{
				// Logs the new value before it replaces the old one; unlike the add method, this
				// overwrites the count.
				this.token.dbg.addStack(i);
			}
			nbrOfBlanks = i;
		}

		public virtual void addNbrOfLinebreaksInputSQL(int i)
		{
			nbrOfLinebreaks = nbrOfLinebreaks + i;
			if (TokenDebug.isDebug())
			{
				this.token.dbg.addStack("+" + i.ToString() + "=" + nbrOfLinebreaks.ToString());
			}
		}

		public virtual int getNbrOfBlanks()
		{
			return nbrOfBlanks;
		}

		public virtual int getNbrOfLinebreaks()
		{
			return nbrOfLinebreaks;
		}
	}
}

using System;
using System.Collections.Generic;

namespace com.velvotec.api.tokens
{
	using Token = com.velvotec.api.tokens.token.Token;

	/// <summary>
	/// An ordered sequence of lines with tokens. The same line object is always
	/// returned for a given line number.
	/// 
	/// The line list is populated by adding one token at a time by calling its
	/// addToken method. The addToken method will add one or more lines based on
	/// the tokens line break field, i.e. the number of line breaks that appear
	/// before the token.
	/// </summary>
	public class LineList
	{
		private readonly IList<Line> listOfLines;

		private int maxNbrOfLines;

		private int loopLineIndex;

		public LineList()
		{
			listOfLines = new List<Line>();
			listOfLines.Add(new Line(this));
		}

		public virtual int getMaxNbrOfLines()
		{
			return maxNbrOfLines;
		}

		public virtual Line getPreviousLine(Line line)
		{
			int prevLineIndex = line.getIndex() - 1;
			if (prevLineIndex >= 0)
			{
				return listOfLines[prevLineIndex];
			}
			else
			{
				return null;
			}
		}

		public virtual Line getCurrentLine()
		{
			return getListOfLines()[loopLineIndex];
		}

		public virtual Line getLine(int i)
		{
			if (i < 0 || i > maxNbrOfLines)
			{
				throw new System.ArgumentException();
			}
			return getListOfLines()[i];
		}
		
		public virtual void resetLoopIndex()
		{
			setLoopLineIndex(0);
		}

		public virtual Line getNextLineInLoop()
		{
			loopLineIndex++;
			if (loopLineIndex <= maxNbrOfLines)
			{
				return getListOfLines()[loopLineIndex];
			}
			else
			{
				return getListOfLines()[maxNbrOfLines];
			}
		}
		
		public virtual bool hasMoreLines()
		{
			return loopLineIndex <= maxNbrOfLines;
		}
		
		public virtual bool isEmpty()
		{
			return loopLineIndex < 1;
		}

		public virtual void addToken(Token token)
		{
			if (token.isEmpty())
			{
				return;
			}
			int nbrOfLinesToAdd = token.lbr.getNbrOfLinebreaksBeforeT();
			if (loopLineIndex == 0 && nbrOfLinesToAdd == 0)
			{
				nbrOfLinesToAdd = 1;
			}
			for (short i = 1; i <= nbrOfLinesToAdd; i++)
			{
				loopLineIndex++;
				maxNbrOfLines = loopLineIndex;
				Line line = new Line(this);
				getListOfLines().Add(line);
				line.setIndex(loopLineIndex);
				int j = token.ind.getIndentTotal();
				if (j < 0)
				{
					j = 0;
				}
				line.setPrimaryIndentTotal(j);
				line.setLength(j);
			}
			Line line2 = getListOfLines()[loopLineIndex];
			line2.addToken(token);
		}
		
		public virtual IList<Line> getListOfLines()
		{
			return this.listOfLines;
		}

		public virtual void setLoopLineIndex(int s)
		{
			this.loopLineIndex = s;
		}
	}
}

/*
 * Tracks the blanks placed before one token as a base count plus a separate alignment count, whose
 * sum is the total. The base count goes through setNbrOfBlanks, which clamps it at zero, while the
 * alignment count is never clamped. Each change is logged to the token's debug stack when
 * debugging is on.
 */
namespace com.velvotec.api.tokens.token;

using System;
using com.velvotec.utilities.java;

public class TokenSpace
{
	private int nbrOfBlanks;
	private int nbrOfBlanksAlign;//align for ctes, where, parameter
	private readonly Token token;
	public TokenSpace(Token t)
	{
		this.token = t;
	}


	public virtual void addNbrOfBlanks(int i)
	{
		// Builds on the total, not the base, so the current alignment is folded into the base:
		// base 2, alignment 3, add 1 gives base 6 while alignment stays 3, so the total becomes 9.
		setNbrOfBlanks(getTotalNbrOfBlanks() + i);
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack("+" + i.ToString() + "=" + getNbrOfBlanks().ToString());
		}
	}

	public virtual void reduceNbrOfBlanks(int i)
	{
		int old = getNbrOfBlanks();
		setNbrOfBlanks(getNbrOfBlanks() - i);
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack(old.ToString() + "-" + i.ToString() + "=" + getNbrOfBlanks().ToString());
		}
	}

	public virtual int getTotalNbrOfBlanks()
	{
		return nbrOfBlanks + nbrOfBlanksAlign;
	}

	public virtual int getNbrOfBlanks()
	{
		return nbrOfBlanks;
	}

	public virtual void setNbrOfBlanks(int i)
	{
		// Clamps at zero, so reducing a base of 3 by 5 leaves 0.
		if (i < 0)
		{
			i = 0;
		}
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack(i);
		}
		nbrOfBlanks = i;
	}

	public virtual void setNbrOfBlanksMax(int i)
	{
		if (i < 0)
		{
			i = 0;
		}
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack(getNbrOfBlanks().ToString() + "->" + i.ToString());
		}
		// Only ever raises the base: with base 4, a call with 2 keeps 4.
		setNbrOfBlanks(Math.Max(i, getNbrOfBlanks()));
	}

	public virtual void setNbrOfBlanksMin(int i)
	{
		if (i < 0)
		{
			i = 0;
		}
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack(getNbrOfBlanks().ToString() + "->" + i.ToString());
		}
		setNbrOfBlanks(Math.Min(i, getTotalNbrOfBlanks()));
	}

	public virtual int getNbrOfBlanksAlign()
	{
		return nbrOfBlanksAlign;
	}

	public virtual void setNbrOfBlanksAlign(int i)
	{
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack(getNbrOfBlanks().ToString() + "->" + i.ToString());
		}
		nbrOfBlanksAlign = i;
	}

	public virtual void addNbrOfBlanksAlign(int i)
	{
		nbrOfBlanksAlign = nbrOfBlanksAlign + i;
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack("+" + i.ToString() + "=" + getNbrOfBlanksAlign().ToString());
		}
	}

	public virtual void reduceNbrOfBlanksAlign(int i)
	{
		// No clamp here, so alignment can go negative and lower the total below the base.
		nbrOfBlanksAlign = nbrOfBlanksAlign - i;
		if (TokenDebug.isDebug())
		{
			this.token.dbg.addStack("-" + i.ToString() + "=" + getNbrOfBlanksAlign().ToString());
		}
	}
}

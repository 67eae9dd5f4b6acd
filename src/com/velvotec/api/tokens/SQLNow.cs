using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;



namespace com.velvotec.api.tokens
{
	public class SQLNow
	{

		///<summary>we are in a structure like "SELECT" list or "FROM" or "set" subquery, etc... valid until the next structure is not reached and the status is changed.</summary>
		private bool inStructure;
		private bool inFrom;
		private bool inGroupBy;
		private bool inJoin;
		private bool inJoinOn;
		private bool inOrderBy;
		private bool inSelectList;
		private bool inWhere;


		/// <summary>
		/// Default constructor.
		/// </summary>
		public SQLNow()
		{
		}

		public virtual bool isInFrom()
		{
			return this.inFrom;
		}

		public virtual bool isInGroupBy()
		{
			return this.inGroupBy;
		}

		public virtual bool isInJoin()
		{
			return this.inJoin;
		}

		public virtual bool isInJoinOn()
		{
			return this.inJoinOn;
		}

		public virtual bool isInOrderBy()
		{
			return this.inOrderBy;
		}

		public virtual bool isInSelectList()
		{
			return this.inSelectList;
		}

		public virtual bool isInWhere()
		{
			return this.inWhere;
		}

		public virtual void setInFrom(bool b)
		{
			this.inFrom = b;
		}

		public virtual void setInGroupBy(bool b)
		{
			this.inGroupBy = b;
		}

		public virtual void setInJoin(bool b)
		{
			this.inJoin = b;
		}

		public virtual void setInJoinOn(bool b)
		{
			this.inJoinOn = b;
		}

		public virtual void setInOrderBy(bool b)
		{
			this.inOrderBy = b;
		}

		public virtual void setInSelectList(bool b)
		{
			this.inSelectList = b;
		}

		public virtual void setInWhere(bool b)
		{
			this.inWhere = b;
		}


		public virtual bool isInStructure()
		{
			return this.inStructure;
		}

		///<summary>
		/// Sets whether the current position is inside a structure.
		///</summary>
		public virtual void setInStructure(Token token, KN kn, bool b)
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack(kn.ToString() + ":" + b);
			}
			this.inStructure = b;
		}

	}
}

/*
 * Holds output flags for one Token: whether it is printed, and whether alignment spaces, indent
 * spaces or a line break were added. Each flag is a plain get/set pair with no checks or links
 * between the flags.
 */
namespace com.velvotec.api.tokens.token
{
	public class TokenOutput
	{

		private bool addedAlignmnetSpaces;

		private bool addedIndentSpaces;

		private bool addedLinebreak;
		private bool printToken;

		private readonly Token token;

		/// <summary>
		/// Printing starts enabled, while the three added-whitespace flags keep their default of
		/// false until set.
		/// </summary>
		protected internal TokenOutput(Token t)
		{
			this.token = t;
			this.printToken = true;
		}

		public virtual bool isPrintToken()
		{
			return printToken;
		}

		public virtual void setPrintToken(bool b)
		{
			this.printToken = b;
		}

		public virtual bool isAddedAlignmnetSpaces()
		{
			return addedAlignmnetSpaces;
		}

		public virtual void setAddedAlignmnetSpaces(bool addedAlignmnetSpaces)
		{
			this.addedAlignmnetSpaces = addedAlignmnetSpaces;
		}

		public virtual bool isAddedIndentSpaces()
		{
			return addedIndentSpaces;
		}

		public virtual void setAddedIndentSpaces(bool addedIndentSpaces)
		{
			this.addedIndentSpaces = addedIndentSpaces;
		}

		public virtual bool isAddedLinebreak()
		{
			return addedLinebreak;
		}

		public virtual void setAddedLinebreak(bool addedLinebreak)
		{
			this.addedLinebreak = addedLinebreak;
		}
	}

}

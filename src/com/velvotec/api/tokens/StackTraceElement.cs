/*
 * Declares an empty StackTraceElement class with no members.
 */
namespace com.velvotec.api.tokens
{
	public class StackTraceElement
	{
	}


}

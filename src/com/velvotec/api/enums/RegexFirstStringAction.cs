/*
 * Four first-string match modes; NONE, value zero, is the default when unset.
 */
namespace com.velvotec.api.enums
{
    public enum RegexFirstStringAction { NONE, EQUAL, STARTWITH, ENDSWITH };
}

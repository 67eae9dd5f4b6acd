/*
 * Two profile kinds; WORK is value zero, so it is the default.
 */
namespace TellaLin
{
    public enum ProfileType { WORK, SAVE };
}

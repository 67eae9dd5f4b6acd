/*
 * Five states numbered zero to four in declared order, START first.
 */
namespace com.velvotec.api.enums
{
    public enum Status { START, START_AND_END, INSIDE, END, OUTSIDE };
}

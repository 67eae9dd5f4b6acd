using System;
using System.Collections.Generic;

//
// Summary:
//     Provides a helper class to operate on System.Collections.Generic.IList`1.
internal static class ListHelper
{
    //
    // Summary:
    //     Removes and returns an element from the specified index of the specified list.
    //
    // Parameters:
    //   list:
    //     The specified list.
    //
    //   index:
    //     The element index.
    //
    // Type parameters:
    //   T:
    //     The type of elements in the specified list.
    public static T RemoveAndReturn<T>(this IList<T> list, int index)
    {
        if (index > list.Count - 1) throw new IndexOutOfRangeException();
        T value = list[index];
        list.RemoveAt(index);
        return value;
    }
}

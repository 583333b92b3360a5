/*
 * Lazily turns each string into an int, yielding 0 for any string that fails to parse.
 */
using System.Collections.Generic;

public static class ListExtensions
{
    public static IEnumerable<int> ConvertToIntList(this IEnumerable<string> stringList)
    {
        foreach (var item in stringList)
        {
            int.TryParse(item, out int number);
            yield return number;
        }
    }
}

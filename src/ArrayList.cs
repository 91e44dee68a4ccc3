/*
 * Declares an empty generic type; non-generic ArrayList references stay unaffected.
 */
using System.Collections;
public class ArrayList<T>
{
}

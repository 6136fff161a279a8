/*
 * General delegate types for callbacks with no argument, one or two generic values, a collection,
 * or a string.
 */
using System.Collections.Generic;

namespace MILATIA
{
    public delegate void NormDelegate();
    public delegate void NormGenericDelegate<T>(T value);
    public delegate void NormTwoGenericsDelegate<T, X>(T firstValue, X secondValue);
    public delegate void NormArrayDelegate<T>(IEnumerable<T> collection);
    public delegate void NormStringDelegate(string s);
}

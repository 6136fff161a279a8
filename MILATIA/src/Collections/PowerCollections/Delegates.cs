/*
 * Declares a generic predicate over two items and an internal enum of five duplicate policies.
 */
namespace MILATIA.Collections.PowerCollections {
    public delegate bool BinaryPredicate<T>(T item1, T item2);

    internal enum DuplicatePolicy {
        InsertFirst = 0,
        InsertLast = 1,
        ReplaceFirst = 2,
        ReplaceLast = 3,
        DoNothing = 4
    }
}

/*
 * Checksum interface fed through three Update overloads, read through Value, restarted by Reset.
 */
namespace ICSharpCode.SharpZipLib.Checksums {
    public interface IChecksum {
        long Value { get; }
        void Reset();
        void Update(int value);
        void Update(byte[] buffer);
        void Update(byte[] buffer, int offset, int count);
    }
}

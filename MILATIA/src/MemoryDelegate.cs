/*
 * Change-notification delegate with a key and type, plus a struct holding two session ids.
 */
namespace MILATIA
{
    public delegate void MemoryItemValueChangedDelegate(object Key, System.Type Typ);

    public struct SManagedSessionDelete
    {
        public string SessionId;
        public string ReverseId;
	}

}

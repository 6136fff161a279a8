using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace MILATIA.Collections
{
	/// <summary>
	/// A Dictionary implementation that raises events to notify when the Collection is modified.
	/// </summary>
	/// <typeparam name="TKey">The type of key.</typeparam>
	/// <typeparam name="TValue">The type of values.</typeparam>
	[Serializable()]
	public class ManagedDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
		#region Events

		/// <summary>
		/// Events are raised only by the members declared here with new, and only after the
		/// underlying change is made, so a throwing handler leaves the change in place. Calls made
		/// through a Dictionary or IDictionary reference skip these members and raise no events.
		/// </summary>
		public event NormGenericDelegate<TKey> KeyAdded;
		public event NormArrayDelegate<TKey> KeysRemoved;
		public event NormGenericDelegate<TValue> ValueAdded;
		public event NormGenericDelegate<TValue> ValueChanged;
		public event NormArrayDelegate<TValue> ValuesRemoved;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that is empty, has the default initial capacity, and uses the default equality comparer for the key type.
		/// </summary>
		public ManagedDictionary() {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that contains elements copied from the specified IDictionary and uses the default equality comparer for the key type.
		/// </summary>
		/// <param name="dictionary">The IDictionary whose elements are copied to the new Dictionary.</param>
		public ManagedDictionary(IDictionary<TKey, TValue> dictionary) : base (dictionary) {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that is empty, has the default initial capacity, and uses the specified IEqualityComparer.
		/// </summary>
		/// <param name="comparer">The IEqualityComparer to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
		public ManagedDictionary(IEqualityComparer<TKey> comparer) : base (comparer) {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that is empty, has the specified initial capacity, and uses the default equality comparer for the key type.
		/// </summary>
		/// <param name="capacity">The initial number of elements that the Dictionary can contain.</param>
		public ManagedDictionary(int capacity) : base (capacity) {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that contains elements copied from the specified IDictionary and uses the specified IEqualityComparer.
		/// </summary>
		/// <param name="dictionary">The IDictionary whose elements are copied to the new Dictionary.</param>
		/// <param name="comparer">The IEqualityComparer implementation to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
		public ManagedDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base (dictionary, comparer) {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class that is empty, has the specified initial capacity, and uses the specified IEqualityComparer.
		/// </summary>
		/// <param name="capacity">The initial number of elements that the ManagedDictionary can contain.</param>
		/// <param name="comparer">The IEqualityComparer implementation to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
		public ManagedDictionary(int capacity, IEqualityComparer<TKey> comparer) : base (capacity, comparer) {}

		/// <summary>
		/// Initializes a new instance of the ManagedDictionary class with serialized data.
		/// </summary>
		public ManagedDictionary(SerializationInfo info, StreamingContext context) : base (info, context) {}

		#endregion

		#region Public Methods

		/// <summary>
		/// Convert Keys into a new list.
		/// </summary>
		[VersionControl("2006-03-31", EDeveloper.AR, EChanges.MethodAdd, "")]
		public List<TKey> KeysToList() {
			if (Keys.Count > 0) {
				TKey[] arrayKeys = new TKey[Keys.Count];
				List<TKey> listKeys = new List<TKey>();
				Keys.CopyTo(arrayKeys, 0);
				listKeys.AddRange(arrayKeys);
				return listKeys;
			} else {
				return new List<TKey>();
			}
		}

		/// <summary>
		/// Converts Keys into a new array.
		/// </summary>
		[VersionControl("2006-04-06", EDeveloper.AR, EChanges.MethodAdd, "")]
		public TKey[] KeysToArray() {
			// An empty dictionary gives null here, not an empty array, unlike KeysToList, so
			// callers must check for null.
			if (Keys.Count > 0) {
				TKey[] arrayKeys = new TKey[Keys.Count];
				Keys.CopyTo(arrayKeys, 0);
				return arrayKeys;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Convert Values into a new list.
		/// </summary>
		[VersionControl("2006-03-31", EDeveloper.AR, EChanges.MethodAdd, "")]
		public List<TValue> ValuesToList() {
			if (Values.Count > 0) {
				TValue[] arrayValues = new TValue[Values.Count];
				List<TValue> listValues = new List<TValue>();
				Values.CopyTo(arrayValues, 0);
				listValues.AddRange(arrayValues);
				return listValues;
			} else {
				return new List<TValue>();
			}
		}

		/// <summary>
		/// Converts Values into a new array.
		/// </summary>
		[VersionControl("2006-04-06", EDeveloper.AR, EChanges.MethodAdd, "")]
		public TValue[] ValuesToArray() {
			// Like KeysToArray, this returns null when empty. Keys.Count always equals
			// Values.Count, so the array fits.
			if (Values.Count > 0) {
				TValue[] arrayValues = new TValue[Keys.Count];
				Values.CopyTo(arrayValues, 0);
				return arrayValues;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Fills a ManagedDictionary with a given Enum
		/// </summary>
		/// <param name="enumeration">An Enum to parse though</param>
		/// <returns>A ManagedDictionary containing the list of Enum names.</returns>
		[VersionControl("2006-04-25", EDeveloper.AR, EChanges.MethodAdd, "")]
		public static ManagedDictionary<TKey, string> GetFromEnum(Enum enumeration) {
			// Only the type of the argument is used, so any member of the enum gives the same
			// result. A null argument throws here.
			Type enumType = enumeration.GetType();
			ManagedDictionary<TKey, string> enumNames = new ManagedDictionary<TKey, string>();

			//Load Field Information.
			FieldInfo[] arrFields = enumType.GetFields();
			foreach (FieldInfo fieldInfo in arrFields) {
				// The (TKey) cast unboxes, so it throws unless TKey matches the boxed field
				// value's type. Assigning through the indexer means a later field with the same
				// value overwrites an earlier one's name.
				enumNames[(TKey)fieldInfo.GetValue(enumeration)] = fieldInfo.Name;
			}
			return enumNames;
		}


		#endregion

		#region Overrides

		/// <summary>
		/// Get or sets a value at a given key.
		/// </summary>
		/// <param name="key">Key to get or set.</param>
		/// <returns>Value of the key.</returns>
		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new TValue this[TKey key] {
			get {
				return base[key];
			}
			set {
				// An existing key counts as a change and raises only ValueChanged. A new key
				// raises KeyAdded and then ValueAdded.
				if (ContainsKey(key)) {
					base[key] = value;
					if (ValueChanged != null) ValueChanged(value);
				} else {
					base[key] = value;
					if (KeyAdded != null) KeyAdded(key);
					if (ValueAdded != null) ValueAdded(value);
				}
			}
		}

		/// <summary>
		/// Adds a key/value pair to the ManagedDictionary.
		/// </summary>
		/// <param name="key">The key to be added.</param>
		/// <param name="value">The value in the element being added.</param>
		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Add(TKey key, TValue value) {
			// A duplicate key makes base.Add throw here, so no event is raised for it.
			base.Add(key, value);
			if (KeyAdded != null) KeyAdded(key);
			if (ValueAdded != null) ValueAdded(value);
		}

		/// <summary>
		/// Clears the keys/values of this ManagedDictionary.
		/// </summary>
		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Clear() {
			List<TKey> keys = null;
			List<TValue> values = null;

			// Snapshots are taken only when someone listens, and before base.Clear, since the
			// contents are gone afterwards.
			if (KeysRemoved != null) keys = KeysToList();
			if (ValuesRemoved != null) values = ValuesToList();

			base.Clear();

			if (KeysRemoved != null) KeysRemoved(keys);
			if (ValuesRemoved != null) ValuesRemoved(values);
		}

		/// <summary>
		/// Removes a key/value pair from this ManagedDictionary.
		/// </summary>
		/// <param name="key">Key to remove.</param>
		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Remove(TKey key) {
			TValue value = default(TValue);

			// The value is read before removal because it cannot be looked up afterwards. If
			// ValuesRemoved has a handler and the key is absent, this lookup throws before
			// anything is removed.
			if (ValuesRemoved != null) value = base[key];

			base.Remove(key);

			if (KeysRemoved != null) KeysRemoved(new TKey[] {key});
			if (ValuesRemoved != null) ValuesRemoved(new TValue[] {value});
		}

		#endregion
	}
}

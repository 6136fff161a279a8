using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace MILATIA.Collections
{
	[Serializable]
	public class ManagedList<T> : List<T>
	{
		/// <summary>
		/// Type des internen Arrays
		/// </summary>
		private Type _Type;

		/// <summary>
		/// Ereignis wird ausgelöst wenn die Liste hinzugefügt wird
		/// </summary>
		public event NormArrayDelegate<T> ItemsAdded;

		/// <summary>
		/// Ereignis wird ausgelöst wenn der Eintrag verändert wird
		/// </summary>
		public event NormGenericDelegate<T> ItemChanged;

		/// <summary>
		/// Ereignis wird ausgelöst wenn die Liste eingeschränkt wird
		/// </summary>
		public event NormArrayDelegate<T> ItemsRemoved;

		#region Konstruktoren

		/// <summary>
		/// Normaler Konstruktor
		/// </summary>
		public ManagedList() : base()
		{
			Constructor();
		}

		/// <summary>
		/// Konstruktor mit Füll-Liste
		/// </summary>
		/// <param name="collection">Liste</param>
		public ManagedList(IEnumerable<T> collection)
			: base(collection)
		{
			Constructor();
		}

		/// <summary>
		/// Konstruktor mit Endkapazität
		/// </summary>
		/// <param name="capacity">Endkapazität</param>
		public ManagedList(int capacity)
			: base(capacity)
		{
			Constructor();
		}

		/// <summary>
		/// Protokkoll des Konstruktors
		/// </summary>
		private void Constructor()
		{
			_Type = typeof(T);
		}

		#endregion

		#region Methoden überladen

		public new T this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				base[index] = value;
				if (ItemChanged != null) ItemChanged(value);
			}
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Add(T item)
		{
			base.Add(item);
			if (ItemsAdded != null) ItemsAdded(new T[] { item });
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void AddRange(IEnumerable<T> items)
		{
			base.AddRange(items);
			if (ItemsAdded != null) ItemsAdded(items);
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Clear()
		{
			List<T> oldItems = null;
			if (ItemsRemoved != null)
				oldItems = this.GetRange(0, this.Count);

			base.Clear();
			if (ItemsRemoved != null) ItemsRemoved(oldItems);
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Insert(int index, T item)
		{
			base.Insert(index, item);
			if (ItemsAdded != null) ItemsAdded(new T[] { item });
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void InsertRange(int index, IEnumerable<T> items)
		{
			base.InsertRange(index, items);
			if (ItemsAdded != null) ItemsAdded(items);
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void Remove(T item)
		{
			base.Remove(item);
			if (ItemsRemoved != null) ItemsRemoved(new T[] { item });
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void RemoveAll(Predicate<T> match)
		{
			List<T> oldItems = null;
			if (ItemsRemoved != null)
				oldItems = base.FindAll(match);

			base.RemoveAll(match);
			if (ItemsRemoved != null) ItemsRemoved(oldItems);
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void RemoveAt(int index)
		{
			T oldItem = default(T);
			if (ItemsRemoved != null)
				oldItem = base[index];

			base.RemoveAt(index);
			if (ItemsRemoved != null) ItemsRemoved(new T[] { oldItem });
		}

		[VersionControl("2006-05-17", EDeveloper.AR, EChanges.MethodAdd, "")]
		public new void RemoveRange(int index, int count)
		{
			List<T> oldItems = null;
			if (ItemsRemoved != null)
				oldItems = this.GetRange(index, count);

			base.RemoveRange(index, count);
			if (ItemsRemoved != null) ItemsRemoved(oldItems);
		}

		#endregion

		#region Find, Contains (Einfache Eigenschaften(Field/Property) als Suchbedingung)

		/// <summary>
		/// Sucht nach einem Objekt in der Liste durch Angabe einer Eigenschaft und eines Wertes
		/// </summary>
		/// <typeparam name="X">Typ des Wertes</typeparam>
		/// <param name="memberType">Typ der gesuchten Eigenschaft</param>
		/// <param name="memberName"> Name der gesuchten Eigenschaft</param>
		/// <param name="memberValue">Wert der gesuchten Eigenschaft</param>
		/// <returns>True wenn gefunden</returns>
		[VersionControl("2007-07-25", EDeveloper.AR, EChanges.MethodAdd, "")]
		public bool Contains<X>(MemberTypes memberType, string memberName, X memberValue)
		{
			if (memberType == MemberTypes.Property)
			{
				PropertyInfo propInfo = _Type.GetProperty(memberName);
				if (propInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)propInfo.GetValue(currObj, null), memberValue))
						return true;
				}
			}
			else if (memberType == MemberTypes.Field)
			{
				FieldInfo fieldInfo = _Type.GetField(memberName);
				if (fieldInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)fieldInfo.GetValue(currObj), memberValue))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Sucht nach einem Objekt in der Liste durch Angabe einer Eigenschaft und eines Wertes
		/// </summary>
		/// <typeparam name="X">Typ des Wertes</typeparam>
		/// <param name="memberType">Typ der gesuchten Eigenschaft</param>
		/// <param name="memberName">Name der gesuchten Eigenschaft</param>
		/// <param name="memberValue">Wert der gesuchten Eigenschaft</param>
		/// <returns>Objekt oder null</returns>
		[VersionControl("2007-07-26", EDeveloper.AR, EChanges.MethodAdd, "")]
		public T Find<X>(MemberTypes memberType, string memberName, X memberValue)
		{
			if (memberType == MemberTypes.Property)
			{
				PropertyInfo propInfo = _Type.GetProperty(memberName);
				if (propInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)propInfo.GetValue(currObj, null), memberValue))
						return currObj;
				}
			}
			else if (memberType == MemberTypes.Field)
			{
				FieldInfo fieldInfo = _Type.GetField(memberName);
				if (fieldInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)fieldInfo.GetValue(currObj), memberValue))
						return currObj;
				}
			}

			return default(T);
		}

		/// <summary>
		/// Sucht nach allen Objekten in der Liste durch Angabe einer Eigenschaft und eines Wertes
		/// </summary>
		/// <typeparam name="X">Typ des Wertes</typeparam>
		/// <param name="memberType">Typ der gesuchten Eigenschaft</param>
		/// <param name="memberName">Name der gesuchten Eigenschaft</param>
		/// <param name="memberValue">Wert der gesuchten Eigenschaft</param>
		/// <returns>Objekte die dem Suchkriterium entsprechen</returns>
		[VersionControl("2007-07-26", EDeveloper.AR, EChanges.MethodAdd, "")]
		public List<T> FindAll<X>(MemberTypes memberType, string memberName, X memberValue)
		{
			List<T> resultList = new List<T>();
			if (memberType == MemberTypes.Property)
			{
				PropertyInfo propInfo = _Type.GetProperty(memberName);
				if (propInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)propInfo.GetValue(currObj, null), memberValue))
					{
						resultList.Add(currObj);
					}
				}
			}
			else if (memberType == MemberTypes.Field)
			{
				FieldInfo fieldInfo = _Type.GetField(memberName);
				if (fieldInfo == null)
					throw new Exception("MemberName nicht gefunden!");

				foreach (T currObj in this)
				{
					if (Equals((X)fieldInfo.GetValue(currObj), memberValue))
					{
						resultList.Add(currObj);
					}
				}
			}

			return resultList;
		}

		#endregion

		#region Sort (nach einer bestimmten Eigenschaft)

		[VersionControl("2007-10-16", EDeveloper.AR, EChanges.MethodAdd, "")]
		private class ManagedSortComparer : IComparer<T>
		{
			private int _Ascending;
			private Type _Type;
			private MemberTypes _MemberType;
			private string _MemberName;
			private PropertyInfo _PropertyInfo;
			private FieldInfo _FieldInfo;

			public ManagedSortComparer(MemberTypes memberType, string memberName, bool ascending)
			{
				this._Ascending = ascending ? 1 : -1;
				_Type = typeof(T);

				_MemberType = memberType;
				_MemberName = memberName;

				if (memberType == MemberTypes.Property)
					_PropertyInfo = _Type.GetProperty(memberName);
				else if (memberType == MemberTypes.Field)
					_FieldInfo = _Type.GetField(memberName);
			}

			#region IComparer<T> Member

			public int Compare(T x, T y)
			{
				IComparable propX = null;
				IComparable propY = null;

				if (_MemberType == MemberTypes.Property)
				{
					propX = _PropertyInfo.GetValue(x, null) as IComparable;
					propY = _PropertyInfo.GetValue(y, null) as IComparable;
				}
				else if (_MemberType == MemberTypes.Field)
				{
					propX = _FieldInfo.GetValue(x) as IComparable;
					propY = _FieldInfo.GetValue(y) as IComparable;
				}


				if (propX != null && propY != null)
					return propX.CompareTo(propY) * _Ascending;
				else if (propX != null)
					return _Ascending;
				else if (propY != null)
					return -_Ascending;
				else
					return 0;
			}

			#endregion
		}


		/// <summary>
		/// Sorts the elements in the entire <see cref="ManagedList{T}"/> by using the specified Member,
		/// whereby you dont have to define your own <see cref="Comparer{T}"/>
		/// </summary>
		[VersionControl("2007-10-16", EDeveloper.AR, EChanges.MethodAdd, "")]
		public void Sort(MemberTypes memberType, string memberName, bool ascending)
		{
			base.Sort(new ManagedSortComparer(memberType, memberName, ascending));
		}
		#endregion
	}
}

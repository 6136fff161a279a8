/*
 * Wraps List<T> so that data binding sees every change made through this type: each hiding mutator
 * runs the base List<T> operation first and then OnListChanged, which raises ListChanged with the
 * change type and affected index. The explicit IList members cast object arguments to T and
 * forward to those mutators, so binding code working through IList gets the same notifications.
 * Calls made through a plain List<T> reference reach the base methods and raise nothing. AddNew
 * builds an item through T's parameterless constructor and adds it through the notifying Add.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MILATIA.Base.Collections
{
    /// <summary>
    /// List&lt;T&gt; exposed to data binding; edit, add and remove are always allowed, since the
    /// flags have no setters.
    /// </summary>
    [Serializable()]
    public class ManagedBindingList<T> : List<T>, System.ComponentModel.IBindingList
    {
        public ManagedBindingList()
        {
            allowEdit = true;
            allowNew = true;
            allowRemove = true;
        }

        /// <summary>
        /// Items copied by base(collection) raise no ListChanged, since no handler can be attached
        /// before construction ends.
        /// </summary>
        public ManagedBindingList(IEnumerable<T> collection) : base(collection)
        {
            allowEdit = true;
            allowNew = true;
            allowRemove = true;
        }

#region IBindingList Members
        /// <summary>
        /// Handlers are excluded from serialization, so serializing the list never tries to
        /// serialize its subscribers.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.ListChangedEventHandler ListChanged;

        /// <summary>
        /// Starts false and changes only through the setter.
        /// </summary>
        bool isListValid = false;
        /// <summary>
        /// Only stored here; the list itself never reads or changes it.
        /// </summary>
        public bool IsListValid
        {
            get { return isListValid; }
            set { isListValid = value;  }
        }

        bool allowEdit;
        public bool AllowEdit
        {
            get { return allowEdit; }
        }

        bool allowNew;
        public bool AllowNew
        {
            get { return allowNew; }
        }

        bool allowRemove;
        public bool AllowRemove
        {
            get { return allowRemove; }
        }

        public bool IsSorted
        {
            get { throw new NotImplementedException(); }
        }

        public System.ComponentModel.ListSortDirection SortDirection
        {
            get { throw new NotImplementedException(); }
        }

        public System.ComponentModel.PropertyDescriptor SortProperty
        {
            get { throw new NotImplementedException(); }
        }

        public bool SupportsChangeNotification
        {
            // True because Add, Insert, RemoveAt, Clear and the indexer setter all call
            // OnListChanged.
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        public void AddIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public object AddNew()
        {
            // Needs a public parameterless constructor on T, otherwise MissingMethodException is
            // thrown; for a value type T this yields default(T).
            T item = Activator.CreateInstance<T>();
            // This is the hiding Add, so ItemAdded is raised before the item is returned to the
            // binding source.
            Add(item);
            return item;
        }

        public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            throw new NotImplementedException();
        }

        public int Find(System.ComponentModel.PropertyDescriptor property, object key)
        {
            throw new NotImplementedException();
        }

        public void RemoveIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public void RemoveSort()
        {
            throw new NotImplementedException();
        }
#endregion

        /// <summary>
        /// Add, Insert, Remove, RemoveAt, Clear and the indexer, also through IList, raise
        /// ListChanged, so that bound controls follow changes made through this list.
        /// </summary>
        public new void Add(T item)
        {
            base.Add(item);
            // The new item is last: adding to a list of 3 makes Count 4 and reports index 3.
            OnListChanged(System.ComponentModel.ListChangedType.ItemAdded, Count - 1);
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            OnListChanged(System.ComponentModel.ListChangedType.ItemAdded, index);
        }

        public new bool Remove(T item)
        {
            // Only the first equal item is removed, and going through RemoveAt lets the
            // ItemDeleted event carry its index.
            int index = IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            OnListChanged(System.ComponentModel.ListChangedType.ItemDeleted, index);
        }

        public new void Clear()
        {
            base.Clear();
            // Reset with index -1 tells listeners to reread the whole list, since no single
            // position applies.
            OnListChanged(System.ComponentModel.ListChangedType.Reset, -1);
        }

        public new T this[int index]
        {
            get { return base[index]; }
            set
            {
                base[index] = value;
                // Raised after the assignment, so handlers read the new value at index.
                OnListChanged(System.ComponentModel.ListChangedType.ItemChanged, index);
            }
        }

        int System.Collections.IList.Add(object value)
        {
            // Throws InvalidCastException when value is not a T; a successful add raises ItemAdded
            // through the hiding Add.
            Add((T)value);
            // Add appends, so the new item sits at Count - 1.
            return Count - 1;
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void System.Collections.IList.Remove(object value)
        {
            // List<T>'s IList.IndexOf returns -1 for a value that is not a T, so such a value
            // removes nothing and raises no event.
            int index = ((System.Collections.IList)this).IndexOf(value);
            if (index >= 0)
                RemoveAt(index);
        }

        object System.Collections.IList.this[int index]
        {
            get { return this[index]; }
            // Goes through the hiding indexer, so setting through IList also raises ItemChanged.
            set { this[index] = (T)value; }
        }

        private void OnListChanged(System.ComponentModel.ListChangedType type, int index)
        {
            // With no subscribers the event is null and nothing is raised.
            if (ListChanged != null)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(type, index));
        }

        public T Find<X>(MemberTypes memberType, string memberName, X memberValue)
        {
            // Ignores all arguments and returns default(T), which is null for reference types.
            return default(T);
        }

        public bool Contains<X>(MemberTypes memberType, string memberName, X memberValue)
        {
            return false;
        }
    }
}

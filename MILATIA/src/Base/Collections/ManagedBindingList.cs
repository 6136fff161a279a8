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
            T item = Activator.CreateInstance<T>();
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



        public T Find<X>(MemberTypes memberType, string memberName, X memberValue)
        {
            return default(T);
        }

        public bool Contains<X>(MemberTypes memberType, string memberName, X memberValue)
        {
            return false;
        }
    }
}

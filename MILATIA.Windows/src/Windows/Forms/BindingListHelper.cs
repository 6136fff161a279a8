/*
 * Turns any list into a ManagedBindingList, creating an empty one for null. The overload taking a
 * ManagedBindingList returns that same instance.
 */
using MILATIA.Base.Collections;

namespace MILATIA.Windows.Windows.Forms
{
	public class BindingListHelper<T>
	{
		public static MILATIA.Base.Collections.ManagedBindingList<T> GetList(System.Collections.Generic.IList<T> source)
		{
			return source == null ? new ManagedBindingList<T>() : new ManagedBindingList<T>(source);
		}

		public static MILATIA.Base.Collections.ManagedBindingList<T> GetList(ManagedBindingList<T> source)
		{
			return source;
		}
	}
}

/*
 * Keeps a list of integer right ids, answers membership queries against it and raises
 * RightsChanged when another list instance is assigned.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MILATIA.Security
{
    public class RightsManager : Component
    {
		protected List<int> _Rights = null;
		protected ERightsAction _RightsFailedAction;
		protected ERightsAction _RightsOkayAction;
        public event NormDelegate RightsChanged;

        public List<int> Rights
		{
			get { return _Rights; }
			set {
				// Reference comparison: mutating the current list and reassigning it raises no
				// event.
				if (!object.ReferenceEquals(_Rights, value))
				{
					_Rights = value;
					SaveInvokeRightsChanged(value);
				}
			}
		}

		public ERightsAction RightsFailedAction
		{
			get { return _RightsFailedAction; }
			set { _RightsFailedAction = value; }
		}

		public ERightsAction RightsOkayAction
		{
			get { return _RightsOkayAction; }
			set { _RightsOkayAction = value; }
		}

		public void SaveInvokeRightsChanged(List<int> rights)
		{
			if (RightsChanged != null)
			{
				NormDelegate norm = null;
				foreach (Delegate d in RightsChanged.GetInvocationList())
				{
					try
					{
						norm = (NormDelegate)d;
						norm();
					}
					catch
					{
						// A throwing handler is unsubscribed; the loop runs over a snapshot of the
						// invocation list, so later handlers still run.
						RightsChanged -= norm;
					}
				}
			}
		}

		public bool HaveRight(int right)
		{
			if (_Rights != null)
				return _Rights.Contains(right);
			return false;
		}

		/// <summary>
		/// With _Rights {1,2}, rights {2,3} returns false at 3; an empty rights list returns true,
		/// and a null _Rights returns false.
		/// </summary>
		public bool HaveRights(List<int> rights)
		{
			if (_Rights != null)
			{
				foreach (int right in rights)
				{
					if (!_Rights.Contains(right))
						return false;
				}
				return true;
			}
			return false;
		}
    }
}

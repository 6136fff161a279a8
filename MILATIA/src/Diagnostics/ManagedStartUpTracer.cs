/*
 * A TraceListener that shows trace messages on a WinForms Label. Only messages that start with
 * Prefix are shown, and the prefix is removed first. With Append, new text goes above the earlier
 * text. Calls from other threads are passed to the label's UI thread.
 */
using MILATIA.Base.Helper;
using System.Windows.Forms;

namespace MILATIA.Diagnostics
{
	public class ManagedStartUpTracer:System.Diagnostics.TraceListener
	{
		private Label _l = null;
		private string _prefix = null;
		private bool _append = false;

		public bool Append
		{
			get{return _append;}
			set{_append = value;}
		}

		public string Prefix
		{
			get{return _prefix;}
			set{_prefix=value;}
		}

		public ManagedStartUpTracer(System.Windows.Forms.Label l)
		{
			_l = l;
		}

		public override void Write(string message)
		{
			WriteLine(message);
		}

		public override void WriteLine(string message)
		{
			try
			{
				// The message must be strictly longer than the prefix, so a message equal to the
				// prefix is dropped. A null Prefix shows nothing.
				if((_prefix!=null) && (_prefix.Length < message.Length))
					if(message.Substring(0,_prefix.Length)==_prefix)
						AppendTextToLabel(message.Remove(0, _prefix.Length));
			}
			catch(System.Exception ex)
			{
				LogHelper.Add(ex.Message + " - " + ex.StackTrace);
			}
		}

		[System.Obsolete]
		public override void Write(string message, string category)
		{
			// The category "go" skips the prefix filter.
			if (category == "go")
				AppendTextToLabel(message);
		}

		private void AppendTextToLabel(string message)
		{
			if (_l != null)
			{
				if (_l.InvokeRequired)
				{
					// Invoke blocks until the UI thread has run this method again with the same
					// message.
					_l.Invoke(new NormStringDelegate(AppendTextToLabel), new object[] {message});
				}
				else
				{
					if (_append)
						_l.Text = message + System.Environment.NewLine + _l.Text;
					else
						_l.Text = message;
					// DoEvents lets the label repaint while startup work keeps the UI thread busy.
					System.Windows.Forms.Application.DoEvents();
				}
			}
		}
	}
}

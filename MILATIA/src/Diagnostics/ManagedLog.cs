/*
 * Writes log entries as single text lines to a file and reads them back filtered by category. Each
 * line holds the category path, the binary DateTime, the text and the numeric status, separated by
 * 'µ'. Line breaks in the text become '~' on write, and every '~' comes back as "\n\r" on read. A
 * category path is the given parts, each prefixed with '.'.
 */
using MILATIA.Base.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace MILATIA.Diagnostics
{
	public class ManagedLogElement
	{
		private string _text = "";
		private string _category = "";
		private DateTime _time;
		private ELogStatus _status = ELogStatus.None;
		public string Text { get { return _text; } set { _text = value; } }
		public string Category { get { return _category; } set { _category = value; } }
		public DateTime Date { get { return _time; } set { _time = value; } }
		/// <summary>
		/// Date and Time read and write the same field.
		/// </summary>
		public DateTime Time { get { return _time; } set { _time = value; } }
		public ELogStatus Status { get { return _status; } set { _status = value; } }

		public ManagedLogElement() { ;}
	}

	public class ManagedLog
	{
		public string File
		{
			get { return _file; }
			set { _file = value; }
		}

		private string _file = "";
		private bool _override;
		private Regex _regexIn = new Regex("\\r\\n|\\n\\r?|\\r", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		private Regex _regexOut = new Regex("~", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

		public ManagedLog()
		{
			_override = false;
		}
		public ManagedLog(string File, bool Override)
		{
			_file = File;
			_override = Override;
		}

		/// <summary>
		/// The joined path is matched as a substring. For example, ("a") becomes ".a", which also
		/// matches ".ab.c". With no arguments the path is "", which matches every line. Any read or
		/// parse error stops reading and returns the entries collected so far, or an empty list if
		/// the file is missing.
		/// </summary>
		public List<ManagedLogElement> GetCategory(params string[] Category)
		{
			List<ManagedLogElement> values = new List<ManagedLogElement>();
			try
			{
				string cat = "";
				foreach (string i in Category)
				{
					cat += "." + i;
				}
				string zeile;
				using (StreamReader sr = new StreamReader(_file))
				{
					while ((zeile = sr.ReadLine()) != null)
					{
						string[] row = zeile.Split('µ');
						if (row[0].Contains(cat))
						{
							ManagedLogElement newElement = new ManagedLogElement();
							newElement.Category = row[0];
							// FromBinary reverses the ToBinary used when writing and keeps the
							// DateTimeKind.
							newElement.Time = DateTime.FromBinary(Convert.ToInt64(row[1]));
							newElement.Text = _regexOut.Replace(row[2], "\n\r");
							newElement.Status = (ELogStatus)Convert.ToInt32(row[3]);
							values.Add(newElement);
						}
					}
				}
			}
			catch (Exception) { }
			return values;
		}

		private void InternalAdd(string Text, ELogStatus Status, params string[] Category)
		{
			LogElement lElement;
			lElement.Text = _regexIn.Replace(Text, "~");  // In dieser Zeile liegt der wahre Hund begraben!
			lElement.Status = Status;
			lElement.Time = System.DateTime.Now;
			lElement.Category = Category;
			WriteEntryToLogFile(lElement);
		}

		public void Add(string Text, ELogStatus Status, params string[] Category)
		{
			InternalAdd(Text, Status, Category);
		}

		public void Add(string Text, ELogStatus Status)
		{
			// The default category {""} is written as ".".
			InternalAdd(Text, Status, new string[] {""});
		}

		public void Add(string Text)
		{
			InternalAdd(Text, ELogStatus.None, new string[] {""});
		}

		private void WriteEntryToLogFile(LogElement lElement)
		{
			FileStream fs = null;
			StreamWriter sw = null;
			try
			{
				if (fs == null)  
				{
					// With _override set, FileMode.Create truncates the file on every write, so it
					// only ever holds the latest entry.
					if (_override)
					{
						fs = new FileStream(_file, FileMode.Create, FileAccess.Write);
					}
					else
					{
						fs = new FileStream(_file, FileMode.Append, FileAccess.Write);
					}
				}
				if (sw == null)
				{
					sw = new StreamWriter(fs);
				}

				//Format:	Category(µ)Date(µ)Text(µ)Status;
				string cat  = "";
				foreach (string i in lElement.Category)
				{
					cat += "." + i;
				}
				// The same line is also passed to LogHelper.
				LogHelper.Add(string.Format("{0}µ{1}µ{2}µ{3}", cat, lElement.Time.ToBinary(), lElement.Text, (int)lElement.Status));
				sw.WriteLine("{0}µ{1}µ{2}µ{3}", cat, lElement.Time.ToBinary(), lElement.Text, (int)lElement.Status);

				sw.Flush();
			}
			catch (Exception ex)
			{
				// Write failures are only reported to LogHelper; the caller of Add never sees
				// them.
				LogHelper.Add("Fehler beim schreiben. Message :" + ex.Message);
				LogHelper.Add(ex.StackTrace);
			}
			finally
			{
				//die Streams schließen
				if (sw != null)
					sw.Close();
				else if (fs != null)
					fs.Close();
			}
		}
	}
}

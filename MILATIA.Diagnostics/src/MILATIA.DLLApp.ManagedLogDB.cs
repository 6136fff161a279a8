/*
 * Records log entries in a Jet/Access database file and reads them back by category. Setting the
 * file, through the constructor or the File property, copies a template database from the
 * executable's folder if the file is missing, adds a Log table, and keeps one shared connection.
 * The read and write methods open and close that connection around each query. The Add overloads
 * pass through InternalAdd into WriteEntryToLogFile, which joins the category parts into a dotted
 * string; GetCategory matches that string with LIKE. The file must be set before any Add or
 * GetCategory call, because both use the connection it builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MILATIA.Diagnostics
{
	public class ManagedLogDB
	{
		private string _file = "";
		private bool _override = false;
		private object thisLock = new object();
		public ManagedLogDB()
		{
			_override = false;
		}

		public ManagedLogDB(string File, bool Override)
		{
			this.SetFile(File);
			this._override = Override;
		}

		public string File
		{
			get
			{
				return _file;
			}
			set
			{
				this.SetFile(value);
			}
		}

		private OleDbConnection _con;
		/// <summary>
		/// For a new file the template is copied first and then the Log table is created. An
		/// existing file only gets a connection, with no check that the table exists. The lock
		/// serializes these setup steps.
		/// </summary>
		private void SetFile(string val)
		{
			_file = val;

			lock (thisLock)
			{
				OleDbCommand myCommand;
				if (!System.IO.File.Exists(_file))
				{
					try
					{
						try
						{
                            Console.WriteLine("Copy leer.mdb from: " + Application.StartupPath + "\\leer.mdb" + " to: " + _file);
							System.IO.File.Copy(Application.StartupPath + "\\leer.mdb", _file);
						}
						catch (Exception ex)
						{
						    MessageBox.Show("1 " + ex.Message + " / " + ex.StackTrace);
							throw new ApplicationException("Error creating DB Copy leer.mdb", ex);
						}
						try
						{
							_con = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", _file));
							myCommand = new OleDbCommand("CREATE TABLE Log (CATEGORY TEXT, STATUS INTEGER, MESSAGE MEMO, MESSAGETIME DOUBLE, MESSAGETIMEREAL DATETIME)", _con);
							_con.Open();
							myCommand.ExecuteNonQuery();
							_con.Close();
						}
						catch (Exception ex)
						{
                            MessageBox.Show("1 " + ex.Message + " / " + ex.StackTrace);
							throw new ApplicationException("Error creating DB Create Table", ex);
						}
					}
					catch (Exception ex)
					{
                        // Failures thrown by the inner blocks are caught here as well, so the user
                        // sees a second message box and the exception is wrapped again.
                        MessageBox.Show("3 " + ex.Message + " / " + ex.StackTrace);
						throw new ApplicationException("Error creating DB", ex);
					}
				}
				else
				{
					try
					{
                        _con = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", _file));
					}
					catch (Exception ex)
					{
                        MessageBox.Show("4 " + ex.Message + " / " + ex.StackTrace);
						throw new ApplicationException("Error connecting DB", ex);
					}
				}
			}
		}

		/// <summary>
		/// Category parts are joined as ".A.B" for {"A","B"}, and the query matches "%.A.B%", so
		/// any entry whose stored category contains that sequence is returned. With no arguments
		/// the pattern is "%%" and every row matches. Errors are swallowed, so the caller gets a
		/// partial or empty list.
		/// </summary>
		public List<ManagedLogElement> GetCategory(params string[] Category)
		{
			List<ManagedLogElement> _ListLogElement = new List<ManagedLogElement>();
			try
			{
				ManagedLogElement ele;
				string cat = "";
				foreach (string cattmp in Category)
				{
					cat += "." + cattmp;
				}
				string str = "SELECT Category, Status, Message, MessageTime FROM Log WHERE (Category LIKE ?)";
                OleDbCommand myCommandRead = new OleDbCommand(str, _con);
				myCommandRead.Parameters.Add("@Category", OleDbType.VarWChar).Value = "%" + cat + "%";
				_con.Open();
				OleDbDataReader dr = myCommandRead.ExecuteReader();
				while (dr.Read())
				{
                    ele = new ManagedLogElement();
					ele.Category = Convert.ToString(dr[0]);
					// MessageTime holds the DateTime.ToBinary value stored as a double, so it is
					// converted back to long before FromBinary.
					ele.Time = DateTime.FromBinary(Convert.ToInt64(dr[3]));
					ele.Text = Convert.ToString(dr[2]); ;
					ele.Status = (ELogStatus)Convert.ToInt32(dr[1]);
					_ListLogElement.Add(ele);
				}
			}
			catch(Exception ex)
			{
				
			}
			finally
			{
				_con.Close();
			}
			return _ListLogElement;

		}

		private void InternalAdd(string Text, ELogStatus Status, params string[] Category)
		{
            LogElement ele;
			ele = default(LogElement);
			ele.Text = Text;
			ele.Status = Status;
			ele.Time = System.DateTime.Now;
			ele.Category = Category;
			this.WriteEntryToLogFile(ele);
		}
		public void Add(string Text, ELogStatus Status, params string[] Category)
		{
			this.InternalAdd(Text, Status, Category);
		}
		public void Add(string Text, ELogStatus Status)
		{
			// Passing "" stores the category as ".", because each part is prefixed with a dot.
			this.InternalAdd(Text, Status, "");
		}
		public void Add(string Text)
		{
			this.InternalAdd(Text, ELogStatus.Undefined, "");
		}

		private void WriteEntryToLogFile(LogElement lElement)
		{

			try
			{
				string cat="";
				foreach (string catcat in lElement.Category)
				{
					cat += "." + catcat;
				}
                string strCommand = @"INSERT INTO [Log] ( [Category], [Status], [Message], [MessageTime], [MessageTimeReal] ) VALUES ( ?, ?, ?, ?, ?)";
				OleDbCommand myCommand = new OleDbCommand(strCommand, _con);
				myCommand.Parameters.Add("@Category", OleDbType.VarWChar).Value = cat;
				myCommand.Parameters.Add("@Status", OleDbType.Integer).Value = (int)lElement.Status;
				myCommand.Parameters.Add("@Message", OleDbType.LongVarWChar).Value = lElement.Text;
				// The ToBinary form lets GetCategory rebuild the time with DateTime.FromBinary,
				// while MessageTimeReal keeps a plain date alongside.
				myCommand.Parameters.Add("@MessageTime", OleDbType.Double).Value = (double)lElement.Time.ToBinary();
				myCommand.Parameters.Add("@MessageTimeReal", OleDbType.Date).Value = lElement.Time;
				// Each write opens the shared connection, and the finally block closes it again,
				// even on failure.
				_con.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				
			}
			finally
			{
				_con.Close();
			}
		}
	}

}

/*
 * Shows trace output in a WinForms TabControl, with one tab and multiline text box per thread,
 * keyed by the thread's name or, if it has none, its managed thread id. Write and WriteLine run on
 * the tracing threads: they format a ThreadMessage and enqueue it under a lock, and WriteLine also
 * reads '~'-separated commands for per-thread timing (TB, TE, TC) and header lines (HR, HU). A
 * background thread started by the constructor drains the queue, creates tabs on first use and
 * appends text. It does both through Invoke on the TabControl's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace MILATIA.Diagnostics
{
      public class TextBoxTraceListener : TraceListener
      {
            #region Variables

            /// <summary>
            /// Every tab is created on this TabControl, and both Invoke paths marshal through it.
            /// </summary>
            private TabControl _o;

            /// <summary>
            /// The getter also traces, so each read of Active queues a "Trace: ..." line while
            /// tracing is on. Setting false assigns the flag first, so the following WriteLine
            /// finds tracing off and "Trace: False" is never queued; setting true queues "Trace:
            /// True".
            /// </summary>
            public bool Active
            {
                  set
                  {
                        _traceActive = value;
                        WriteLine("Trace: " + _traceActive.ToString());
                  }
                  get
                  {
                        WriteLine("Trace: " + _traceActive.ToString());
                        return _traceActive;
                  }
            }
            /// <summary>
            /// Write and WriteLine test this flag before building anything, so while it is false
            /// every message is dropped rather than queued.
            /// </summary>
            private bool _traceActive = true;
            /// <summary>
            /// Filled by the tracing threads and emptied by the writer thread; every access locks
            /// the queue.
            /// </summary>
            private Queue<ThreadMessage> _elements = new Queue<ThreadMessage>();
            /// <summary>
            /// Maps a tab key (thread name or id, which is also the TabPage's Name) to its text
            /// box; entries are added by AddNewTabPage on the UI thread and removed by the Close
            /// handler.
            /// </summary>
            private Dictionary<string, TextBox> _tPages = new Dictionary<string, TextBox>();
            /// <summary>
            /// Start time in milliseconds recorded by a "TB" command, keyed by managed thread id
            /// only, even for named threads.
            /// </summary>
            private Dictionary<string, double> _times = new Dictionary<string, double>();
            /// <summary>
            /// Width in characters of the lines produced by the "HR" and "HU" commands.
            /// </summary>
            private int _headerLength = 160;
            /// <summary>
            /// A single menu instance is attached to every text box, so its Close handler must find
            /// the target tab through the selection.
            /// </summary>
            private ContextMenuStrip cms;
            private ToolStripMenuItem csmiClose;
            #endregion

            #region Constructor & Destructor

            /// <summary>
            /// The writer thread is started here, so it begins polling the queue as soon as the
            /// listener exists, whether or not it has been registered with Trace.
            /// </summary>
            public TextBoxTraceListener(TabControl o)
            {
                  _o = o;
                  cms = new ContextMenuStrip();
                  csmiClose = new ToolStripMenuItem();
                  cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.csmiClose });
                  cms.Name = "contextMenuStrip1";
                  cms.Size = new System.Drawing.Size(112, 26);
                  csmiClose.Name = "csmiClose";
                  csmiClose.Size = new System.Drawing.Size(152, 22);
                  csmiClose.Text = "Close";
                  csmiClose.Click += new System.EventHandler(csmiClose_Click);
                  // A background thread does not keep the process alive; the loop it runs never
                  // returns, so it lasts until the process exits.
                  Thread Writer = new Thread(WriteMessage);
                  Writer.IsBackground = true;
                  Writer.Start();
            }

            private void csmiClose_Click(object sender, EventArgs e)
            {
                  // Only the selected tab's text box can be seen, so the menu was opened on it; the
                  // thread's next message opens a new tab.
                  TabPage tp = _o.SelectedTab;
                  // Removing the key first makes WriteMessage treat the thread as new and call
                  // AddNewTabPage again on its next message.
                  _tPages.Remove(tp.Name);
                  _o.TabPages.Remove(tp);
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Unlike WriteLine, no commands are parsed here; the text is queued as is behind a
            /// timestamp.
            /// </summary>
            public override void Write(string message)
            {
                  if (_traceActive)
                  {
                        ThreadMessage tm;
                        tm = new ThreadMessage();
                        tm.ThreadId = Thread.CurrentThread.ManagedThreadId.ToString();
                        tm.ThreadName = Thread.CurrentThread.Name;
                        // The timestamp is DateTime.Now's ticks read as milliseconds since the
                        // start of year 1, formatted with "N" (group separators, two decimals).
                        tm.ThreadWriteMessage = String.Format("Milliseconds: {0:N}  | Messaage: {1}", new TimeSpan(DateTime.Now.Ticks).TotalMilliseconds, message);
                        lock (_elements)
                        {
                              _elements.Enqueue(tm);
                        }
                  }
            }

            public override void WriteLine(string message)
            {
                  if (_traceActive)
                  {
                        ThreadMessage tm = new ThreadMessage();
                        // Taken once, so both lines of a two-line TB, TE or TC entry and the
                        // stored start time share the same value.
                        double zs = new TimeSpan(DateTime.Now.Ticks).TotalMilliseconds;
                        tm.ThreadId = Thread.CurrentThread.ManagedThreadId.ToString();
                        tm.ThreadName = Thread.CurrentThread.Name;
                        // Pieces are split on '~': the first selects a command and the rest are
                        // its arguments, e.g. "TE~saved" gives ["TE", "saved"]; text with no known
                        // command is written whole after "WM".
                        string[] m = SplitMessage(message);
                        if (m.Length >= 1)
                        {
                              switch (m[0])
                              {
                                    case "TB":  //Create Threadspecific TimeSpan.
                                          if (m.Length >= 1)
                                          {
                                                // A second TB on the same thread overwrites the
                                                // start time, so a following TE measures from the
                                                // latest TB.
                                                if(_times.ContainsKey(tm.ThreadId))
                                                      _times[tm.ThreadId]=zs;
                                                else
                                                      _times.Add(tm.ThreadId, zs);
                                                if(m.Length >= 2)
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TB : Beginn TimeSpan\r\n{0:N}  | WM : {1}", zs, m[1]);
                                                else
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TB : Beginn TimeSpan",zs);
                                          }
                                          else
                                                tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;
                                    case "TE":  //Schreibt abgelaufene Zeit seit TB
                                          if (m.Length >= 1)
                                          {
                                                double diff = 0.00;
                                                // Without a prior TB on this thread the elapsed time
                                                // stays 0. Example: TB at 1000.00 and TE at 1250.50
                                                // write "(250.50 ms)". TE keeps the start time, so
                                                // several TEs all measure from the same TB.
                                                if(_times.ContainsKey(tm.ThreadId))
                                                      diff = zs - _times[tm.ThreadId];
                                                if(m.Length >= 2)
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TE : End TimeSpan ({1:N} ms)\r\n{0:N}  | WM : {2}", zs, diff,m[1]);
                                                else
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TE : End TimeSpan ({1:N} ms)", zs, diff);
                                          }
                                          else
                                                tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;
                                    case "TC":  //Löscht TimeSpan
                                          if (m.Length >= 1)
                                          {
                                                // After this, a TE on the thread reports 0 ms until
                                                // a new TB.
                                                if(_times.ContainsKey(tm.ThreadId))
                                                      _times.Remove(tm.ThreadId);
                                                if(m.Length >= 2)
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TC : Clear TimeSpan\r\n{0:N}  | WM: {1}", zs, m[1]);
                                                else
                                                      tm.ThreadWriteMessage = String.Format("{0:N}  | TC : Clear TimeSpan", zs);
                                          }
                                          else
                                                tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;
                                    case "HR": //Header mit umschliessendem Replacezeichen
                                          if (m.Length >= 2)
                                          {
                                                // Writes a line of 160 copies of the argument's
                                                // first character, with no timestamp; "HR~-" gives
                                                // 160 dashes, and "HR~" falls back to '='.
                                                tm.ThreadWriteMessage = new StringBuilder().Append(this.ExtractChar(m[1]), _headerLength).ToString();
                                          }
                                          else
                                                tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;

                                    case "HU": //Header mit Name und umschliessendem Replacezeichen
                                          // Centres the text in a line of _headerLength
                                          // characters, with a space on each side. For "Title" (5
                                          // chars): leftpart = rightpart = 7 / 2 = 3, rightchange
                                          // = 7 - 6 = 1, leftchange = 0, so left = 80 - 4 = 76 and
                                          // right = 80 - 3 = 77, giving 76 + 1 + 5 + 1 + 77 = 160.
                                          // Odd lengths put the extra fill character on the right.
                                          if (m.Length >= 3)
                                          {
                                                char replace = ExtractChar(m[1]);
                                                string hdrtxt = m[2];
                                                int left = _headerLength / 2;
                                                int right = _headerLength / 2;
                                                int leftpart = (hdrtxt.Length + 2) / 2;
                                                int rightpart = (hdrtxt.Length + 2) / 2;
                                                int leftchange = _headerLength - (left + right);
                                                int rightchange = (hdrtxt.Length + 2) - (leftpart + rightpart);
                                                // Text longer than 158 characters makes left or
                                                // right negative, and StringBuilder.Append then
                                                // throws ArgumentOutOfRangeException out of
                                                // WriteLine.
                                                left = left - (leftpart + rightchange);
                                                right = right - (rightpart + leftchange);
                                                string tmp = "";
                                                tmp+= new StringBuilder().Append(replace, left).ToString();
                                                tmp += " ";
                                                tmp += hdrtxt;
                                                tmp += " ";
                                                tmp+= new StringBuilder().Append(replace, right).ToString();
                                                tm.ThreadWriteMessage = tmp;
                                          }
                                          else
                                                tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;
                                    default:
                                          tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                                          break;
                              }
                        }
                        else
                              tm.ThreadWriteMessage = String.Format("{0:N}  | WM : {1}", zs, message);
                        lock (_elements)
                        {
                              _elements.Enqueue(tm);
                        }
                  }
            }

            #endregion

            #region Private Methods

            private string[] SplitMessage(string message)
            {
                  return message.Split(new char[] {'~'});
            }
            private string ExtractMessage(string message)
            {
                  // Drops the first four characters; a string shorter than four makes Substring
                  // throw.
                  return message.Substring(4, message.Length - 4);
            }
            private char ExtractChar(string message)
            {
                  // Only the test trims, so " x" yields a space; an empty or blank argument yields
                  // '='.
                  if (message.Trim() != "")
                        return Convert.ToChar(message.Substring(0, 1));
                  else
                        return '=';
            }

            private void WriteMessage()
            {
                  while (true)
                  {
                        // Polls about once per millisecond and takes at most one message per pass.
                        Thread.Sleep(1);
                        // Any exception is dropped so the writer loop never ends.
                        try
                        {
                              ThreadMessage tm = default(ThreadMessage);
                              bool found = false;
                              // The lock covers only the dequeue, so tracing threads are not held
                              // up while the UI thread creates tabs or appends text.
                              lock (_elements)
                              {
                                    if (_elements.Count > 0)
                                    {
                                          tm = _elements.Dequeue();
                                          found = true;
                                    }
                              }
                              if (found)
                              {
                                    // Routing follows the name when one is set, so a thread named
                                    // after it has already traced starts a second tab under its
                                    // name.
                                    if (tm.ThreadName != null)
                                    {
                                          if (_tPages.ContainsKey(tm.ThreadName))
                                          {
                                                WriteMessageToTextBox(_tPages[tm.ThreadName], tm.ThreadWriteMessage);
                                          }
                                          else
                                          {
                                                // AddNewTabPage returns after the UI thread has run
                                                // it, so the lookup on the next line sees the new
                                                // entry. If creation failed silently, that lookup
                                                // throws and the catch drops the message.
                                                AddNewTabPage(tm.ThreadName);
                                                WriteMessageToTextBox(_tPages[tm.ThreadName], tm.ThreadWriteMessage);
                                          }
                                    }
                                    else
                                    {
                                          if (_tPages.ContainsKey(tm.ThreadId))
                                          {
                                                WriteMessageToTextBox(_tPages[tm.ThreadId], tm.ThreadWriteMessage);
                                          }
                                          else
                                          {
                                                AddNewTabPage(tm.ThreadId);
                                                WriteMessageToTextBox(_tPages[tm.ThreadId], tm.ThreadWriteMessage);
                                          }
                                    }
                              }
                        }
                        catch
                        {
                        }
                  }
            }

            private void AddNewTabPage(string id)
            {
                  try
                  {
                        // Invoke blocks until the UI thread has rerun this method with the same
                        // id, which then takes the else branch.
                        if (_o.InvokeRequired)
                        {
                              _o.Invoke(new AddNewTabPageDelegate(this.AddNewTabPage), new object[] { id });
                        }
                        else
                        {
                              // The id becomes the TabPage's Name, which the next line's indexer
                              // and the Close handler use to find it.
                              _o.TabPages.Add(id, "Thread: " + id);
                              TextBox tbNew = new TextBox();
                              tbNew.Name = "tbth" + id;
                              _o.TabPages[id].Controls.Add(tbNew);
                              tbNew.Multiline = true;
                              tbNew.Dock = System.Windows.Forms.DockStyle.Fill;
                              tbNew.ScrollBars = ScrollBars.Both;
                              tbNew.ContextMenuStrip = cms;
                              tbNew.AcceptsReturn = true;
                              tbNew.WordWrap = false;
                              // Registered last, so a failure in any earlier step leaves no entry
                              // and the next message tries again.
                              _tPages.Add(id, tbNew);
                        }
                  }
                  catch
                  {
                  }
            }

            private void WriteMessageToTextBox(TextBox tb, string Message)
            {
                  try
                  {
                        // The check and the call are both made on the TabControl, whose handle
                        // exists even when the text box's tab was never shown.
                        if (_o.InvokeRequired)
                        {
                              // Invoke is synchronous, so messages are appended one at a time in
                              // queue order.
                              _o.Invoke(new WriteNewEntryInTextBox(this.WriteMessageToTextBox), new object[] { tb, Message });
                        }
                        else
                        {
                              tb.AppendText(Message + Environment.NewLine);
                        }
                  }
                  catch
                  {
                  }
            }
            #endregion
      }
}

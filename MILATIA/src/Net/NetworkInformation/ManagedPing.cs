/*
 * Pings a host on one timer and, on a second timer, averages the recent successful round-trip
 * times into a status. _pTimer_Elapsed appends each successful round-trip time to a bounded list
 * shared under a lock. _cTimer_Elapsed averages that list and assigns Average, whose setter raises
 * AverageChanged and derives Status, which raises StatusChanged. Start must run before Stop,
 * because Stop uses the timers that Start creates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Net.NetworkInformation;

namespace MILATIA.Net.NetworkInformation
{
    public class ManagedPing
    {
        #region Constructor
        public ManagedPing(string PingHost)
        {
            _pHost = PingHost;

            _pOptions.DontFragment = true;

            // The payload sent with every ping is the ASCII bytes of data.
            buffer = Encoding.ASCII.GetBytes(data);
        }

        #endregion        

        #region Property

        public int IntervalCalc
        {
            get { return _iCalc; }
            set { _iCalc = value; }
        }
        public int IntervalPing
        {
            get { return _iPing; }
            set { _iPing = value; }
        }
        public int FastValue
        {
            get { return _vFast; }
            set { _vFast = value; }
        }
        public int MediumValue
        {
            get { return _vMedium; }
            set { _vMedium = value; }
        }
        public int PingTimeout
        {
            get { return _pTimeout; }
            set { _pTimeout = value; }
        }
        public long Average
        {
            get { return _average; }
            set 
            { 
                _average = value;

                // This fires on every assignment, even when the value is the same, with a null
                // sender and null args.
                if (AverageChanged != null) AverageChanged(null, null);

                if (_average == 0) { Status = EManagedPingStatus.NotConnected; return; }

                // Status calculate
                if (_average > 0 && _average <= _vFast) { Status = EManagedPingStatus.Fast; return; }
                // With the defaults 200 and 600, an average of 350 is Medium, 600 is still Medium,
                // and 601 falls through to Slow.
                if (_average > _vFast && _average <= _vMedium) { Status = EManagedPingStatus.Medium; return; }
                Status = EManagedPingStatus.Slow;
            }
        }
        public EManagedPingStatus Status
        {
            get { return _status; }
            set 
            {
                // Raising only on a real change means repeated averages in the same band stay
                // silent.
                if (_status != value)
                {
                    _status = value;

                    if (StatusChanged != null) StatusChanged(null, null);
                }
            }
        }
        #endregion

        #region Private Property

        private string _pHost = null;

        private long _average = 0;

        private EManagedPingStatus _status = EManagedPingStatus.NotConnected;

        /// <summary>
        /// The initial capacity of 10 is the sample window size. Capacity stays at 10 because the
        /// oldest entry is removed before an add would exceed it.
        /// </summary>
        private List<long> _lPing = new List<long>(10);

        Ping _pSender = new Ping();
        PingOptions _pOptions = new PingOptions();

        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
        byte[] buffer;

        /// <summary>
        /// This is in milliseconds and is passed to each Send call.
        /// </summary>
        private int _pTimeout = 120;
        private int _vFast = 200;
        private int _vMedium = 600;
        private int _iCalc = 1000;
        private int _iPing = 1000;

        Timer _pTimer = null;
        Timer _cTimer = null;
        #endregion

        #region Method

        public void Start()
        {
            // The intervals are read only here, so changing IntervalPing or IntervalCalc
            // afterwards does not affect running timers.
            _pTimer = new Timer(_iPing);
            _cTimer = new Timer(_iCalc);

            _pTimer.Elapsed += new ElapsedEventHandler(_pTimer_Elapsed);
            _cTimer.Elapsed += new ElapsedEventHandler(_cTimer_Elapsed);

            _pTimer.Start();
            _cTimer.Start();
        }

        private void _cTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            long sum = 0;
            int count = 0;

            lock (_lPing)
            {
                foreach (long res in _lPing)
                {
                    // Zero entries are left out of both the sum and the count.
                    if (res != 0)
                    {
                        sum = sum + res;
                        count++;
                    }
                }
            }

            if (count > 0)
            {
                // This is integer division: samples 100, 150 and 151 give 401 / 3 = 133.
                Average = sum / count;
            }
            else
            {
                // With no nonzero samples the average is 0, which the setter maps to NotConnected.
                Average = 0;
            }
        }

        private void _pTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_pHost != null)
            {
                // Send blocks for up to _pTimeout ms on a thread-pool thread, so the list is
                // locked against the calculation handler.
                PingReply _pReply = _pSender.Send(_pHost, _pTimeout, buffer, _pOptions);

                if (_pReply.Status == IPStatus.Success)
                {
                    lock (_lPing)
                    {
                        // When the list is full, the oldest sample is dropped, so only the latest
                        // ten round-trip times remain.
                        if (_lPing.Count == _lPing.Capacity) _lPing.RemoveAt(0);
                        _lPing.Add(_pReply.RoundtripTime);
                    }
                }
            }

        }

        public void Stop()
        {
            _pTimer.Stop();
            _cTimer.Stop();
        }

        #endregion

        #region Event

        public event EventHandler StatusChanged;
        public event EventHandler AverageChanged;
        #endregion

    }
}

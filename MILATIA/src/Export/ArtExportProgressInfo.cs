/*
 * Holds progress figures for an article export, such as counts, progress values, elapsed time and
 * the destination file name; every property only stores and returns its value, with no checks or
 * derived figures.
 */
namespace MILATIA.Export
{
    using System;
#region articles export progress info

    public class ArtExportProgressInfo
    {
        /// <summary>
        /// Stays null until set, so readers must handle a missing number.
        /// </summary>
        private int? _currentEinspNr = null;
        private int _progressEinsp;
        private int _progressTotal;
        /// <summary>
        /// Null until set, unlike the counters, which start at zero.
        /// </summary>
        private TimeSpan? _usedTime = null;
        private uint _countArticleOfCurrentEinsp;
        private uint _countTotalArticles;

        public TimeSpan? UsedTime
        {
            get { return _usedTime; }
            set { _usedTime = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _destFilename = "";

        public ArtExportProgressInfo()
        { }

        public uint CountArticleOfCurrentEinsp
        {
            get { return _countArticleOfCurrentEinsp; }
            set { _countArticleOfCurrentEinsp = value; }
        }

        public uint CountTotalArticles
        {
            get { return _countTotalArticles; }
            set { _countTotalArticles = value; }
        }


        public int? CurrentEinspNr
        {
            get { return _currentEinspNr; }
            set { _currentEinspNr = value; }
        }

        public int ProgressEinsp
        {
            get { return _progressEinsp; }
            set { _progressEinsp = value; }
        }

        public int ProgressTotal
        {
            get { return _progressTotal; }
            set { _progressTotal = value; }
        }

        public string DestFileName
        {
            get { return _destFilename; }
            set { _destFilename = value; }
        }
    }

#endregion
}

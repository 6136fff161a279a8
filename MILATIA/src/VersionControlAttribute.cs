/*
 * Attribute that records a change note on any code element: a date string, a developer, a change
 * kind and a text, with several instances allowed per element.
 */
using System;

namespace MILATIA
{
    [Serializable, AttributeUsageAttribute(AttributeTargets.All, AllowMultiple = true)]
    public class VersionControlAttribute : Attribute
    {
        private EDeveloper _developer;
        private EChanges _changes;
        /// <summary>
        /// Constructors that take no text leave this empty string in place, so Text is null only if
        /// null is passed in.
        /// </summary>
        private string _text = "";
        private string _date = "";

        public EDeveloper Developer
        {
            get { return _developer; }
            set { _developer = value; }
        }

        public EChanges Changes
        {
            get { return _changes; }
            set { _changes = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public VersionControlAttribute(string date, EDeveloper developer, EChanges changes, string text)
        {
            _developer = developer;
            _date = date;
            _changes = changes;
            _text = text;
        }
        /// <summary>
        /// Without a changes argument, _changes keeps the default value of EChanges, zero; the same
        /// holds for the (date, developer) and (date, developer, text) overloads.
        /// </summary>
        public VersionControlAttribute(string date, EDeveloper developer, EChanges changes)
        {
            _developer = developer;
            _date = date;
            _changes = changes;
        }
        public VersionControlAttribute(string date, EDeveloper developer)
        {
            _developer = developer;
            _date = date;
        }
        public VersionControlAttribute(string date, EDeveloper developer, string text)
        {
            _developer = developer;
            _date = date;
            _text = text;
        }
    }
}

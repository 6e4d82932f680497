/*
 * Defines an attribute that records a file name, a line and a column, and may be placed any number
 * of times on any kind of code element. Its values come only from the property setters, since the
 * constructor takes no arguments.
 */
namespace Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense
{
    using System;

    /// <summary>
    /// AllowMultiple matters because the partial Order_Detail declarations each carry one, so the
    /// merged type ends up with two.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SourceInfoAttribute : Attribute
    {
        private string _fileName;
        /// <summary>
        /// Line and column stay 0, and the file name stays null, when not set.
        /// </summary>
        private int _line;
        private int _column;

        public SourceInfoAttribute()
        {
        }

        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        public int Line
        {
            get { return this._line; }
            set { this._line = value; }
        }

        public int Column
        {
            get { return this._column; }
            set { this._column = value; }
        }
    }
}

/*
 * Holds the results of an HTML validation run as plain objects, plus a few XML helpers. ErrorEntry
 * and WarningEntry each carry the same six string fields, and NoteEntry carries three. ErrorList,
 * WarningList and NoteList wrap a List so callers can append with Add and walk entries with
 * foreach, in the order they were added. ReadXML loads XML from a path or URL, either streaming
 * node names and text to the console or returning a full XmlDocument. ControlException adds a
 * caller-supplied timestamp to a standard exception.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ErrorModel
{
    /// <summary>
    /// One validation error, stored as six independent strings with no checks or parsing; any of
    /// them may be null.
    /// </summary>
    class ErrorEntry
    {
        private string title, category, location, code, detail, severity;

        public string GetTitle()
        {
            return title;
        }

        public void SetTitle(string value)
        {
            title = value;
        }

        public string GetCategory()
        {
            return category;
        }

        public void SetCategory(string value)
        {
            category = value;
        }

        public string GetLocation()
        {
            return location;
        }

        public void SetLocation(string value)
        {
            location = value;
        }

        public string GetCode()
        {
            return code;
        }

        public void SetCode(string value)
        {
            code = value;
        }

        public string GetDetail()
        {
            return detail;
        }

        public void SetDetail(string value)
        {
            detail = value;
        }

        public string GetSeverity()
        {
            return severity;
        }

        public void SetSeverity(string value)
        {
            severity = value;
        }

        public ErrorEntry() { }

        /// <summary>
        /// Assigns the arguments in declaration order, so swapping two string arguments at a call
        /// site compiles silently and stores them in the wrong fields.
        /// </summary>
        public ErrorEntry(string title, string category, string location, string code, string detail, string severity)
        {
            this.title = title;
            this.category = category;
            this.location = location;
            this.code = code;
            this.detail = detail;
            this.severity = severity;
        }

        public override string ToString()
        {
            // Joins the six fields with single spaces; a null field becomes an empty string, so
            // only a title of "X" gives "X" followed by five spaces.
            return String.Format("{0} {1} {2} {3} {4} {5}",
                title, category, location, code, detail, severity);
        }
    }
}


namespace NoteCollections
{
    /// <summary>
    /// Has no public constructor arguments or source field, unlike the error and warning lists, and
    /// its backing list stays private, so Add is the only way to add entries.
    /// </summary>
    class NoteList : IEnumerable<NoteModel.NoteEntry>
    {
        List<NoteModel.NoteEntry> entries = new List<NoteModel.NoteEntry>();
        public IEnumerator<NoteModel.NoteEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both yield the same entries
        /// in insertion order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(NoteModel.NoteEntry entry)
        {
            entries.Add(entry);
        }
    }
}


namespace WarningCollections
{
    /// <summary>
    /// Same shape as ErrorList, but its backing list is public.
    /// </summary>
    class WarningList : IEnumerable<WarningModel.WarningEntry>
    {
        /// <summary>
        /// Public, so callers can add, remove or reorder entries directly without going through
        /// Add.
        /// </summary>
        public List<WarningModel.WarningEntry> entries = new List<WarningModel.WarningEntry>();
        /// <summary>
        /// A free-form label for where the warnings came from; it is not set by any constructor and
        /// stays null until SetSource is called.
        /// </summary>
        private string source;

        public string GetSource()
        {
            return source;
        }

        public void SetSource(string value)
        {
            source = value;
        }

        public IEnumerator<WarningModel.WarningEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(WarningModel.WarningEntry entry)
        {
            entries.Add(entry);
        }
    }
}


namespace ErrorCollections
{
    /// <summary>
    /// Enumerating while another caller adds entries throws InvalidOperationException, because it
    /// walks the List enumerator directly.
    /// </summary>
    class ErrorList : IEnumerable<ErrorModel.ErrorEntry>
    {
        List<ErrorModel.ErrorEntry> entries = new List<ErrorModel.ErrorEntry>();
        private string source;

        public string GetSource()
        {
            return source;
        }

        public void SetSource(string value)
        {
            source = value;
        }

        public IEnumerator<ErrorModel.ErrorEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(ErrorModel.ErrorEntry entry)
        {
            entries.Add(entry);
        }
    }
}


namespace NoteModel
{
    /// <summary>
    /// A note has only a message, its id and an explanation, with no location or severity.
    /// </summary>
    class NoteEntry
    {
        private string message, messageId, explanation;

        public string GetMessage()
        {
            return message;
        }

        public void SetMessage(string value)
        {
            message = value;
        }

        public string GetMessageId()
        {
            return messageId;
        }

        public void SetMessageId(string value)
        {
            messageId = value;
        }

        public string GetExplanation()
        {
            return explanation;
        }

        public void SetExplanation(string value)
        {
            explanation = value;
        }

        public NoteEntry() { }

        public NoteEntry(string message, string messageId, string explanation)
        {
            this.message = message;
            this.messageId = messageId;
            this.explanation = explanation;
        }

      /// <summary>
      /// Unlike the other ToString methods, this one ends with a trailing space, so message "m", id
      /// "1" and explanation "e" give "m 1 e ".
      /// </summary>
      public override string ToString()
        {
            return String.Format("{0} {1} {2} ", this.message, this.messageId, this.explanation);
        }
    }
}


namespace WarningModel
{
    /// <summary>
    /// Field-for-field the same as ErrorEntry; the two types are not interchangeable, so each goes
    /// only into its own list.
    /// </summary>
    class WarningEntry
    {
        private string title, category, location, code, detail, severity;

        public string GetTitle()
        {
            return title;
        }

        public void SetTitle(string value)
        {
            title = value;
        }

        public string GetCategory()
        {
            return category;
        }

        public void SetCategory(string value)
        {
            category = value;
        }

        public string GetLocation()
        {
            return location;
        }

        public void SetLocation(string value)
        {
            location = value;
        }

        public string GetCode()
        {
            return code;
        }

        public void SetCode(string value)
        {
            code = value;
        }

        public string GetDetail()
        {
            return detail;
        }

        public void SetDetail(string value)
        {
            detail = value;
        }

        public string GetSeverity()
        {
            return severity;
        }

        public void SetSeverity(string value)
        {
            severity = value;
        }

        public WarningEntry() { }

        public WarningEntry(string title, string category, string location, string code, string detail, string severity)
        {
            this.title = title;
            this.category = category;
            this.location = location;
            this.code = code;
            this.detail = detail;
            this.severity = severity;
        }

        /// <summary>
        /// Uses the same six-field, space-separated format as ErrorEntry.ToString.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1} {2} {3} {4} {5}",
              this.title, this.category, this.location, this.code, this.detail, this.severity);
        }
    }
}


namespace W3CHtmlValidationV1
{
    /// <summary>
    /// Marked Serializable and given the protected serialization constructor, following the
    /// standard custom exception pattern.
    /// </summary>
    [Serializable]
    public class ControlException : Exception
    {
        /// <summary>
        /// Set only through the two message constructors; the parameterless constructor leaves it
        /// at DateTime.MinValue.
        /// </summary>
        public DateTime errorTimeStamp { get; set; }

        public ControlException() { }
        public ControlException(string message, DateTime time) : base(message) { errorTimeStamp = time; }
        public ControlException(string message, DateTime time, Exception inner) : base(message, inner) { errorTimeStamp = time; }
        /// <summary>
        /// Restores only what the base Exception serializes.
        /// </summary>
        protected ControlException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }


    /// <summary>
    /// Both methods take a file path or URL and let XmlReader or XmlDocument resolve it, so
    /// malformed XML raises XmlException and a missing source raises an I/O or web exception.
    /// </summary>
    public class ReadXML
    {
        /// <summary>
        /// Writes the name of each element and the value of each text node at sURL, one a line in
        /// document order.
        /// </summary>
        public static void UseXmlReader(string sURL)
        {
            // The using block closes the underlying stream even if Read throws partway through.
            using (XmlReader reader = XmlReader.Create(sURL))
            {
                while (reader.Read())
                {
                    // Attributes, comments, CDATA and whitespace nodes fall through both branches
                    // and are never printed.
                    if (reader.NodeType == XmlNodeType.Element)
                        Console.WriteLine(reader.Name);
                    else if (reader.NodeType == XmlNodeType.Text)
                        Console.WriteLine(reader.Value);
                }
            }
        }

        /// <summary>
        /// Unlike UseXmlReader, this loads the whole document into memory before returning.
        /// </summary>
        public static XmlDocument GetXMLDocument(string sURL)
        {
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.Load(sURL);
            return XMLdoc;
        }
    }

    /// <summary>
    /// A three-field record, like NoteEntry, but it uses auto-properties, is public, and lives in
    /// this namespace.
    /// </summary>
    public class WarningPotentialIssue
    {
        public string message { get; set; }
        public string messageid { get; set; }
        public string explanation { get; set; }

        public WarningPotentialIssue() { }

        public WarningPotentialIssue(string message, string messageid, string explanation)
        {
            this.message = message;
            this.messageid = messageid;
            this.explanation = explanation;
        }

        /// <summary>
        /// Separates the fields with single spaces and has no trailing space.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1} {2}", this.message, this.messageid, this.explanation);
        }
    }
}

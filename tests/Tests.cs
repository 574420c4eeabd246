/*
 * Unit tests that pin down the order and contents of the error, warning and note lists, the text
 * each entry prints, the XML reading helpers and the exception type. The reader tests write a
 * small result document to a temporary file and pass its path, so loading from disk is exercised
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ErrorCollections;
using ErrorModel;
using NoteCollections;
using NoteModel;
using W3CHtmlValidationV1;
using WarningCollections;
using WarningModel;
using Xunit;

public class Tests
{
    /// <summary>
    /// Returns a new temporary file path holding the given text, for the helpers that load from a
    /// path.
    /// </summary>
    static string WriteResult(string xml)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, xml);
        return path;
    }

    [Fact]
    public void ErrorListKeepsOrderDuplicatesAndNulls()
    {
        ErrorEntry a = new ErrorEntry("t", "c", "1:2", "id", "d", "error");
        ErrorEntry b = new ErrorEntry();
        b.SetTitle("X");
        ErrorList list = new ErrorList();
        list.SetSource("page.html");
        list.Add(a);
        list.Add(b);
        list.Add(a);
        list.Add(null);
        // The list keeps insertion order and accepts the same entry twice and a null entry without
        // filtering them.
        Assert.Equal(new[] { a, b, a, null }, list.ToList());
        Assert.Equal("page.html", list.GetSource());
        Assert.Equal("t c 1:2 id d error", a.ToString());
        // ToString joins six fields with single spaces and prints null fields as empty, so title X
        // alone gives X followed by five spaces.
        Assert.Equal("X     ", b.ToString());
    }

    [Fact]
    public void WarningListEnumeratesItsPublicEntries()
    {
        WarningEntry a = new WarningEntry("a", null, null, null, null, null);
        WarningEntry b = new WarningEntry("b", null, null, null, null, "warning");
        WarningList list = new WarningList();
        list.Add(a);
        // The entries collection is public, and enumeration reflects changes made through it
        // directly, not just through Add.
        list.entries.Add(b);
        list.entries.Remove(a);
        Assert.Equal(new[] { b }, list.ToList());
        Assert.Equal("b     warning", b.ToString());
    }

    [Fact]
    public void NoteListKeepsOrderAndNoteEndsWithSpace()
    {
        NoteEntry a = new NoteEntry("a", "b", "c");
        NoteEntry b = new NoteEntry();
        NoteList list = new NoteList();
        list.Add(a);
        list.Add(b);
        Assert.Equal(new[] { a, b }, list.ToList());
        // A note's text keeps a trailing space after its third field, unlike the other entry
        // types.
        Assert.Equal("a b c ", a.ToString());
    }

    [Fact]
    public void PotentialIssuePrintsAndSerializesItsProperties()
    {
        WarningPotentialIssue issue = new WarningPotentialIssue("a", "b", "c");
        Assert.Equal("a b c", issue.ToString());
        // XmlSerializer needs public properties and a parameterless constructor, and writes
        // messageid as its own element, which the round trip below relies on.
        XmlSerializer serializer = new XmlSerializer(typeof(WarningPotentialIssue));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, issue);
        Assert.Contains("<messageid>b</messageid>", writer.ToString());
        WarningPotentialIssue back = (WarningPotentialIssue)serializer.Deserialize(new StringReader(writer.ToString()));
        Assert.Equal("a b c", back.ToString());
    }

    /// <summary>
    /// A small namespace-free result whose element and text order is what the reader test expects.
    /// </summary>
    const string Result = "<r><uri>u</uri><errors><error>e1</error></errors></r>";

    [Fact]
    public void GetXMLDocumentLoadsTheFile()
    {
        XmlDocument doc = ReadXML.GetXMLDocument(WriteResult(Result));
        Assert.Equal("e1", doc.SelectSingleNode("/r/errors/error").InnerText);
    }

    [Fact]
    public void UseXmlReaderWritesElementsAndTexts()
    {
        TextWriter stdout = Console.Out;
        StringWriter captured = new StringWriter();
        // Output is captured to check what UseXmlReader prints and restored in finally, so a
        // failure cannot leave later tests writing into the buffer.
        Console.SetOut(captured);
        try
        {
            ReadXML.UseXmlReader(WriteResult(Result));
        }
        finally
        {
            Console.SetOut(stdout);
        }
        // Empty pieces are dropped, so only element names and text values, one per line, are
        // compared; end tags add no lines.
        string[] lines = captured.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(new[] { "r", "uri", "u", "errors", "error", "e1" }, lines);
    }

    [Fact]
    public void MalformedDocumentThrowsXmlException()
    {
        // The uri element is still open when r closes, so both helpers must reject the file with
        // XmlException.
        string path = WriteResult("<r><uri>u</r>");
        Assert.Throws<XmlException>(() => ReadXML.GetXMLDocument(path));
        Assert.Throws<XmlException>(() => ReadXML.UseXmlReader(path));
    }

    [Fact]
    public void ControlExceptionKeepsTimeAndInner()
    {
        DateTime time = new DateTime(2024, 5, 6, 7, 8, 9);
        Exception inner = new IOException("disk");
        // The cast picks the Action overload, since a lambda that only throws also fits Func of
        // object.
        ControlException caught = Assert.Throws<ControlException>((Action)(() => throw new ControlException("failed", time, inner)));
        Assert.Equal("failed", caught.Message);
        Assert.Equal(time, caught.errorTimeStamp);
        Assert.Same(inner, caught.InnerException);
        // The two-argument constructor keeps the timestamp as well.
        Assert.Equal(time, new ControlException("failed", time).errorTimeStamp);
    }

    [Fact]
    public void ControlExceptionIsRebuiltAfterSerialization()
    {
        DataContractSerializer serializer = new DataContractSerializer(typeof(ControlException));
        MemoryStream stream = new MemoryStream();
        // Only the message is checked after the DataContractSerializer round trip.
        serializer.WriteObject(stream, new ControlException("failed", DateTime.Now));
        stream.Position = 0;
        ControlException back = (ControlException)serializer.ReadObject(stream);
        Assert.Equal("failed", back.Message);
    }
}

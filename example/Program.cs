/*
 * Reads a validator result from the address in the first argument, echoes its raw elements through
 * one reader, then loads it again as a document for XPath queries. Errors are gathered into a list
 * with the address as its source and printed after it, while warnings are printed straight from
 * the XML without a list.
 */
using System;
using System.Xml;
using ErrorCollections;
using ErrorModel;
using W3CHtmlValidationV1;

/// <summary>
/// Prints a validation result at an http URL or file path, then its errors and warnings.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        // A missing first argument throws here, before any reading.
        string address = args[0];
        ReadXML.UseXmlReader(address);
        XmlDocument doc = ReadXML.GetXMLDocument(address);
        XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
        // XPath matches elements in a namespace only through a bound prefix, so every query below
        // uses m.
        ns.AddNamespace("m", "http://www.w3.org/2005/10/markup-validator");
        // SelectSingleNode returns null for a missing child, so InnerText then throws
        // NullReferenceException.
        Func<XmlNode, string, string> field = (node, name) => node.SelectSingleNode("m:" + name, ns).InnerText;

        ErrorList errors = new ErrorList();
        errors.SetSource(address);
        foreach (XmlNode error in doc.SelectNodes("//m:error", ns))
        {
            errors.Add(new ErrorEntry(field(error, "message"), null, field(error, "line") + ":" + field(error, "col"),
                field(error, "messageid"), field(error, "explanation"), "error"));
        }

        Console.WriteLine(errors.GetSource());
        foreach (ErrorEntry entry in errors)
        {
            Console.WriteLine(entry);
        }
        foreach (XmlNode warning in doc.SelectNodes("//m:warning", ns))
        {
            Console.WriteLine(new WarningPotentialIssue(field(warning, "message"), field(warning, "messageid"), field(warning, "explanation")));
        }
    }
}

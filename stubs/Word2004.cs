// Stand-in for the Word.W2004 library, which NuGet does not serve: own code with only the members that
// CreateWordFile calls. Save writes a Word 2003 XML (WordprocessingML) document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Word.Api.Interfaces;
using Word.W2004.Style;

namespace Word.Api.Interfaces
{
    public interface IElement
    {
        XElement ToXml();
    }

    public interface IDocument
    {
        Word.W2004.Head Head { get; }
        void AddEle(IElement element);
        void Save(string path);
    }
}

namespace Word.W2004
{
    public class Properties
    {
        public string Author { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastSaved { get; set; }
    }

    public class Head
    {
        public Properties Properties { get; set; }
    }

    public class Document2004 : IDocument
    {
        public static readonly XNamespace W = "http://schemas.microsoft.com/office/word/2003/wordml";
        static readonly XNamespace O = "urn:schemas-microsoft-com:office:office";
        readonly List<IElement> elements = new List<IElement>();

        public Head Head { get; } = new Head();

        public void AddEle(IElement element)
        {
            elements.Add(element);
        }

        public void Save(string path)
        {
            Properties p = Head.Properties;
            new XDocument(
                new XDeclaration("1.0", "UTF-8", "yes"),
                new XProcessingInstruction("mso-application", "progid=\"Word.Document\""),
                new XElement(W + "wordDocument",
                    new XAttribute(XNamespace.Xmlns + "w", W),
                    new XAttribute(XNamespace.Xmlns + "o", O),
                    new XElement(O + "DocumentProperties",
                        new XElement(O + "Author", p.Author),
                        new XElement(O + "Created", Iso(p.Created)),
                        new XElement(O + "LastSaved", Iso(p.LastSaved))),
                    new XElement(W + "styles",
                        new XElement(W + "style",
                            new XAttribute(W + "type", "paragraph"),
                            new XAttribute(W + "styleId", "Heading1"),
                            new XElement(W + "name", new XAttribute(W + "val", "heading 1")),
                            new XElement(W + "pPr", new XElement(W + "outlineLvl", new XAttribute(W + "val", 0))),
                            new XElement(W + "rPr", new XElement(W + "b"), new XElement(W + "b-cs"),
                                new XElement(W + "sz", new XAttribute(W + "val", 32)), new XElement(W + "sz-cs", new XAttribute(W + "val", 32))))),
                    new XElement(W + "body", elements.Select(e => e.ToXml())))).Save(path);
        }

        static string Iso(DateTime time)
        {
            return time.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }
    }
}

namespace Word.W2004.Elements
{
    public class Heading1 : IElement
    {
        readonly string text;

        Heading1(string text)
        {
            this.text = text;
        }

        public ParagraphStyle Style { get; } = new ParagraphStyle();

        public static Heading1 With(string text)
        {
            return new Heading1(text);
        }

        public IElement Create()
        {
            return this;
        }

        public XElement ToXml()
        {
            XNamespace w = Document2004.W;
            return new XElement(w + "p",
                new XElement(w + "pPr",
                    new XElement(w + "pStyle", new XAttribute(w + "val", "Heading1")),
                    Style.Alignment == null ? null : new XElement(w + "jc", new XAttribute(w + "val", Style.Alignment))),
                new XElement(w + "r", new XElement(w + "t", text)));
        }
    }
}

namespace Word.W2004.Style
{
    public enum Align { CENTER }

    public class ParagraphStyle
    {
        internal string Alignment;

        public void Align(Align align)
        {
            Alignment = align.ToString().ToLowerInvariant();
        }
    }
}

namespace Word.W2004.Style.StyleSum
{
}

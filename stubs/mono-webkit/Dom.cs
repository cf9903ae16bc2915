// Stand-in for the browser engine (see WebBrowser.cs): the DOM of the page,
// made from HtmlAgilityPack's parse, with the members Mono's HtmlDocument and
// HtmlElement reach; members the program never reaches throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    internal class Node : INode
    {
        internal Element parent;
        internal Document owner;

        public virtual INode Parent { get { return parent; } }
        public IDocument Owner { get { return owner; } }
        public virtual NodeType Type { get { return NodeType.Element; } }
        public virtual string Value { get { return null; } set { throw new NotSupportedException(); } }
        public virtual string LocalName { get { return null; } }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter,
            MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;

        /// <summary>
        /// Only document-level handlers fire, because WebBrowser raises these on the Document
        /// alone, passing the hit element in the event arguments. A handler attached to an element
        /// is never called, unlike a real DOM, where the event reaches the element and bubbles up
        /// its ancestors. Key, double-click, leave and blur events are never raised.
        /// </summary>
        internal void Raise(string name, Element element)
        {
            NodeEventHandler handler = null;
            switch (name)
            {
                case "mousedown": handler = MouseDown; break;
                case "mouseup": handler = MouseUp; break;
                case "click": handler = Click; break;
                case "mousemove": handler = MouseMove; break;
                case "mouseover": handler = MouseOver; break;
                case "focus": handler = OnFocus; break;
            }
            if (handler != null)
            {
                handler(this, new NodeEventArgs(element));
            }
        }

        public IntPtr AccessibleObject { get { throw new NotSupportedException(); } }
        public IAttributeCollection Attributes { get { throw new NotSupportedException(); } }
        public INodeList ChildNodes { get { throw new NotSupportedException(); } }
        public INode FirstChild { get { throw new NotSupportedException(); } }
        public INode LastChild { get { throw new NotSupportedException(); } }
        public INode Next { get { throw new NotSupportedException(); } }
        public INode Previous { get { throw new NotSupportedException(); } }
        public INode AppendChild(INode child) { throw new NotSupportedException(); }
        public INode InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
        public INode RemoveChild(INode child) { throw new NotSupportedException(); }
        public INode ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void FireEvent(string eventName) { throw new NotSupportedException(); }
    }

    internal class Text : Node
    {
        internal string text;
        public override NodeType Type { get { return NodeType.Text; } }
        public override string Value { get { return text; } set { text = value; } }
    }

    internal class Element : Node, IElement
    {
        static readonly HashSet<string> Void = new HashSet<string> { "AREA", "BASE", "BR", "COL", "HR", "IMG", "INPUT", "LINK", "META", "PARAM" };
        static readonly Regex Plain = new Regex("^[A-Za-z0-9_-]+$");

        internal string tag;
        internal List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();
        internal List<Node> children = new List<Node>();

        /// <summary>The parent element; the document element has none.</summary>
        public override INode Parent { get { return parent; } }
        public string TagName { get { return tag; } }
        public override string LocalName { get { return tag.ToLowerInvariant(); } }

        public string GetAttribute(string name)
        {
            foreach (var a in attributes)
            {
                if (string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return a.Value;
                }
            }
            return null;
        }

        public bool HasAttribute(string name) { return GetAttribute(name) != null; }

        public void SetAttribute(string name, string value)
        {
            attributes.RemoveAll(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
            attributes.Add(new KeyValuePair<string, string>(name, value));
        }

        internal IEnumerable<Element> Descendants()
        {
            foreach (Element child in children.OfType<Element>())
            {
                yield return child;
                foreach (Element e in child.Descendants())
                {
                    yield return e;
                }
            }
        }

        public string InnerText
        {
            get
            {
                var sb = new StringBuilder();
                AppendText(sb);
                return sb.ToString();
            }
            set { throw new NotSupportedException(); }
        }

        void AppendText(StringBuilder sb)
        {
            foreach (Node child in children)
            {
                if (child is Text)
                {
                    sb.Append(((Text)child).text);
                }
                else if (((Element)child).tag == "BR")
                {
                    sb.Append("\r\n");
                }
                else
                {
                    ((Element)child).AppendText(sb);
                }
            }
        }

        /// <summary>The markup in Internet Explorer's form: upper-case tags, plain values unquoted.</summary>
        public string OuterHTML
        {
            get
            {
                var sb = new StringBuilder();
                AppendHtml(sb);
                return sb.ToString();
            }
            // Setting the outer markup reloads the whole page from the given text and lays it out
            // again, whereas a browser replaces only this element within the page.
            set { owner.Load(value); }
        }

        public string InnerHTML
        {
            get
            {
                var sb = new StringBuilder();
                foreach (Node child in children)
                {
                    AppendHtml(sb, child);
                }
                return sb.ToString();
            }
            set { throw new NotSupportedException(); }
        }

        void AppendHtml(StringBuilder sb)
        {
            sb.Append('<').Append(tag);
            foreach (var a in attributes)
            {
                sb.Append(' ').Append(a.Key).Append('=');
                sb.Append(Plain.IsMatch(a.Value) ? a.Value : "\"" + a.Value.Replace("\"", "&quot;") + "\"");
            }
            sb.Append('>');
            if (!Void.Contains(tag))
            {
                foreach (Node child in children)
                {
                    AppendHtml(sb, child);
                }
                sb.Append("</").Append(tag).Append('>');
            }
        }

        static void AppendHtml(StringBuilder sb, Node node)
        {
            if (node is Text)
            {
                sb.Append(((Text)node).text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
            }
            else
            {
                ((Element)node).AppendHtml(sb);
            }
        }

        public IElementCollection GetElementsByTagName(string name)
        {
            return new ElementCollection(Descendants().Where(e => string.Equals(e.tag, name, StringComparison.OrdinalIgnoreCase)));
        }

        public IElementCollection All { get { return new ElementCollection(Descendants()); } }
        public IElementCollection Children { get { return new ElementCollection(children.OfType<Element>()); } }

        public IElement AppendChild(IElement child) { throw new NotSupportedException(); }
        /// <summary>
        /// Focus, Blur and ScrollIntoView do nothing here. Below, Disabled is always false and
        /// ScrollLeft, ScrollTop and TabIndex are always 0, with their setters ignored whatever the
        /// element's attributes say, unlike a real element.
        /// </summary>
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }
        public int ClientHeight { get { throw new NotSupportedException(); } }
        public int ClientWidth { get { throw new NotSupportedException(); } }
        public Stream ContentStream { get { throw new NotSupportedException(); } }
        public bool Disabled { get { return false; } set { } }
        public int OffsetHeight { get { throw new NotSupportedException(); } }
        public int OffsetLeft { get { throw new NotSupportedException(); } }
        public IElement OffsetParent { get { throw new NotSupportedException(); } }
        public int OffsetTop { get { throw new NotSupportedException(); } }
        public int OffsetWidth { get { throw new NotSupportedException(); } }
        public string OuterText { get { return InnerText; } set { throw new NotSupportedException(); } }
        public int ScrollHeight { get { throw new NotSupportedException(); } }
        public int ScrollLeft { get { return 0; } set { } }
        public int ScrollTop { get { return 0; } set { } }
        public int ScrollWidth { get { throw new NotSupportedException(); } }
        public string Style { get { return GetAttribute("style"); } set { SetAttribute("style", value); } }
        public int TabIndex { get { return 0; } set { } }
    }

    internal class ElementCollection : List<IElement>, IElementCollection
    {
        internal ElementCollection(IEnumerable<Element> elements) : base(elements) { }

        INode INodeList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }
    }

    /// <summary>
    /// The page: its element tree, the boxes of its layout for hit-testing, and the document events.
    /// </summary>
    internal class Document : Node, IDocument
    {
        internal Element root;
        internal readonly WebBrowser browser;

        internal Document(WebBrowser browser)
        {
            this.browser = browser;
            owner = this;
            Load("<html><head></head><body></body></html>");
        }

        public override INode Parent { get { return null; } }
        public override NodeType Type { get { return NodeType.Document; } }

        /// <summary>Parses the page and replaces the tree; the browser lays it out anew.</summary>
        internal void Load(string html)
        {
            var parsed = new HtmlAgilityPack.HtmlDocument();
            parsed.LoadHtml(html ?? string.Empty);
            root = new Element { tag = "HTML", owner = this };
            var top = parsed.DocumentNode.ChildNodes.FirstOrDefault(n => n.Name == "html");
            Convert(top != null ? top.ChildNodes : parsed.DocumentNode.ChildNodes, root);
            if (Body == null)
            {
                Element body = new Element { tag = "BODY", owner = this, parent = root };
                body.children.AddRange(root.children.Where(c => !(c is Element && ((Element)c).tag == "HEAD")));
                foreach (Node child in body.children)
                {
                    child.parent = body;
                }
                root.children.RemoveAll(c => c.parent == body);
                root.children.Add(body);
            }
            browser.DocumentChanged();
        }

        void Convert(HtmlAgilityPack.HtmlNodeCollection nodes, Element parent)
        {
            foreach (var n in nodes)
            {
                if (n.NodeType == HtmlAgilityPack.HtmlNodeType.Text)
                {
                    string text = HtmlAgilityPack.HtmlEntity.DeEntitize(n.InnerText);
                    if (text.Length > 0)
                    {
                        parent.children.Add(new Text { text = text, parent = parent, owner = this });
                    }
                }
                else if (n.NodeType == HtmlAgilityPack.HtmlNodeType.Element)
                {
                    string tag = n.Name.ToUpperInvariant();
                    // a browser puts the body into the document element, whatever is still open (<head><head/><body>)
                    Element into = tag == "BODY" ? root : parent;
                    Element e = new Element { tag = tag, parent = into, owner = this };
                    foreach (var a in n.Attributes)
                    {
                        e.attributes.Add(new KeyValuePair<string, string>(a.OriginalName, HtmlAgilityPack.HtmlEntity.DeEntitize(a.Value)));
                    }
                    into.children.Add(e);
                    Convert(n.ChildNodes, e);
                }
            }
        }

        public IElement DocumentElement { get { return root; } }
        public IElement Body { get { return root.Descendants().FirstOrDefault(e => e.tag == "BODY"); } }

        /// <summary>
        /// Descendants leaves out the root, so GetElementById and GetElementsByTagName("html")
        /// never find the HTML element itself, unlike a real document, whose searches include it.
        /// </summary>
        public IElement GetElementById(string id)
        {
            return root.Descendants().FirstOrDefault(e => e.GetAttribute("id") == id);
        }

        public IElementCollection GetElementsByTagName(string name) { return root.GetElementsByTagName(name); }

        /// <summary>
        /// The element at the point; while a mouse event is raised, Mono's HtmlDocument hands the
        /// program only (0, 0), so the point of that event's pointer is taken instead.
        /// </summary>
        public IElement GetElement(int x, int y)
        {
            return browser.HitTest(x, y);
        }

        public void Write(string text) { Load(text); }
        /// <summary>
        /// Url is fixed at about:blank and Charset at utf-8, and setting Title or Charset is
        /// ignored, whereas a browser reports the page's own values and retitles the page.
        /// </summary>
        public string Url { get { return "about:blank"; } }
        public string Title { get { var t = root.Descendants().FirstOrDefault(e => e.tag == "TITLE"); return t == null ? string.Empty : t.InnerText; } set { } }
        public string Charset { get { return "utf-8"; } set { } }
        /// <summary>
        /// Always the body, not the element that has the focus.
        /// </summary>
        public IElement Active { get { return Body; } }

        /// <summary>
        /// Never raised here.
        /// </summary>
        public event EventHandler LoadStopped;
        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement CreateElement(string tagName) { throw new NotSupportedException(); }
        public string InvokeScript(string script) { throw new NotSupportedException(); }
        public string ActiveLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        /// <summary>
        /// Anchors and Links both give every A element, whereas in a browser anchors are the A
        /// elements with a name and links are the A and AREA elements with an href.
        /// </summary>
        public IElementCollection Anchors { get { return GetElementsByTagName("a"); } }
        public IElementCollection Applets { get { throw new NotSupportedException(); } }
        public string BackColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Background { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Cookie { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IDocumentType DocType { get { throw new NotSupportedException(); } }
        public string Domain { get { throw new NotSupportedException(); } }
        public string ForeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Forms { get { return GetElementsByTagName("form"); } }
        public IElementCollection Images { get { return GetElementsByTagName("img"); } }
        public IDOMImplementation Implementation { get { throw new NotSupportedException(); } }
        public string LinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Links { get { return GetElementsByTagName("a"); } }
        public IStylesheetList Stylesheets { get { throw new NotSupportedException(); } }
        public string VisitedLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IWindow Window { get { throw new NotSupportedException(); } }
    }
}

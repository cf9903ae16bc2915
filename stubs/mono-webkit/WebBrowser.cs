// Stand-in for a browser engine. Mono's WebBrowser has no engine on Debian (no
// gluezilla); with MONO_BROWSER_ENGINE=webkit Mono loads Mono.WebKit.WebBrowser
// from the assembly mono-webkit. This one parses the HTML it is given
// (HtmlAgilityPack), keeps a DOM, draws its text in a plain block layout on a
// child control docked in the browser control, hit-tests the pointer and raises
// the document's MouseDown, MouseUp, Click and MouseMove. No scripts, no CSS
// beyond bold text, the inline styles font-size (pt), font-family, color and
// background, and left margins; an image is drawn from its file, or as a box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Canvas canvas;
        private Document document;
        private Point? pointer;

        /// <summary>
        /// Width and height are ignored: the canvas docks to fill the control the handle belongs
        /// to, so it follows that control's size, and Resize below does nothing.
        /// </summary>
        public bool Load(IntPtr handle, int width, int height)
        {
            document = new Document(this);
            canvas = new Canvas(this);
            Control.FromHandle(handle).Controls.Add(canvas);
            canvas.Layout(document);
            return true;
        }

        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }
        public bool Initialized { get { return canvas != null; } }
        public bool Offline { get { return false; } set { } }

        public void Render(string html)
        {
            document.Load(html);
        }

        public void Render(byte[] data)
        {
            // The bytes are always decoded as UTF-8, whatever charset the page declares, unlike a
            // browser engine, which honours the declared one.
            Render(System.Text.Encoding.UTF8.GetString(data));
        }

        public void Render(string html, string uri, string contentType)
        {
            // The URI and content type are ignored, so every text is parsed as HTML with no base
            // address. An image's src is then read only as a path on disk, relative to the working
            // directory.
            Render(html);
        }

        /// <summary>A new tree: lay it out and tell the host that loading finished.</summary>
        internal void DocumentChanged()
        {
            if (canvas == null)
            {
                return;
            }
            canvas.Layout(document);
            if (LoadFinished != null)
            {
                LoadFinished(this, new LoadFinishedEventArgs("about:blank"));
            }
        }

        internal IElement HitTest(int x, int y)
        {
            // While a canvas mouse event is being raised, the stored pointer wins over the given
            // point, so a handler asking for the element at (0, 0) still gets the element under
            // the mouse.
            Point p = pointer ?? new Point(x, y);
            // A point over no word, image or map area, such as blank space inside a block, falls
            // back to the body, whereas a browser gives the innermost element drawn there.
            return canvas.ElementAt(p) ?? document.Body;
        }

        /// <summary>Raises a document event for the element under the pointer, which GetElement then gives.</summary>
        internal void Raise(string name, Point point)
        {
            pointer = point;
            try
            {
                document.Raise(name, canvas.ElementAt(point) ?? (Element)document.Body);
            }
            finally
            {
                pointer = null;
            }
        }

        /// <summary>
        /// Only about:blank loads; any other URL is ignored without any navigation event. There is
        /// no history either, so CanGoBack and CanGoForward stay false and Back and Forward do
        /// nothing.
        /// </summary>
        public void Go(string url)
        {
            if (url == "about:blank")
            {
                Render("<html><head></head><body></body></html>");
            }
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Resize(int width, int height) { }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Shutdown() { }
        public void Stop() { }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Home() { }
        public void Reload() { Reload(ReloadOption.None); }

        /// <summary>Mono's WebBrowser reloads when it is enabled or disabled (a modal window opens): the page stays and is loaded again.</summary>
        public void Reload(ReloadOption option)
        {
            if (LoadFinished != null)
            {
                LoadFinished(this, new LoadFinishedEventArgs("about:blank"));
            }
        }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }
        public IWindow Window { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Of the events declared here only LoadFinished is ever raised. A browser engine also
        /// raises LoadStarted and ProgressChanged while a page loads, and alerts, context menus and
        /// new windows never come here, as there are no scripts.
        /// </summary>
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
    }

    /// <summary>
    /// Draws the page: words flow in lines, block elements and BR break the lines; each word,
    /// image and image map area keeps a box for hit-testing.
    /// </summary>
    internal class Canvas : Control
    {
        static readonly HashSet<string> Blocks = new HashSet<string> { "HTML", "BODY", "DIV", "P", "UL", "OL", "LI", "H1", "H2", "H3", "H4", "H5", "H6", "TABLE", "TR", "CENTER", "BLOCKQUOTE", "DL", "DT", "DD", "PRE", "HR" };
        const int Margin = 6;

        private readonly WebBrowser browser;
        private readonly VScrollBar scrollBar = new VScrollBar();
        private readonly List<Tuple<Rectangle, Element, string>> boxes = new List<Tuple<Rectangle, Element, string>>();
        private readonly List<Tuple<Rectangle, Color>> fills = new List<Tuple<Rectangle, Color>>();
        private readonly Dictionary<Element, Font> fonts = new Dictionary<Element, Font>();
        private Color page = Color.White;
        private Document document;
        private int x, y, lineHeight, indent, contentHeight, scroll;

        internal Canvas(WebBrowser browser)
        {
            this.browser = browser;
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            Font = new Font(FontFamily.GenericSansSerif, 10f);
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += delegate { scroll = scrollBar.Value; Invalidate(); };
            Controls.Add(scrollBar);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        internal void Layout(Document document)
        {
            this.document = document;
            boxes.Clear();
            fills.Clear();
            foreach (Font font in fonts.Values)
            {
                font.Dispose();
            }
            fonts.Clear();
            page = BackgroundOf((Element)document.Body) ?? Color.White;
            x = Margin;
            y = Margin;
            indent = 0;
            lineHeight = Font.Height;
            using (Graphics g = CreateGraphics())
            {
                Flow(g, document.root);
            }
            contentHeight = y + lineHeight + Margin;
            scroll = 0;
            scrollBar.Value = 0;
            scrollBar.Maximum = Math.Max(0, contentHeight);
            scrollBar.LargeChange = Math.Max(1, Height);
            scrollBar.Visible = contentHeight > Height;
            Invalidate();
        }

        void NewLine()
        {
            if (x > Margin + indent)
            {
                y += lineHeight;
                x = Margin + indent;
                lineHeight = Font.Height;
            }
        }

        static bool IsBold(Element e)
        {
            for (; e != null; e = e.parent)
            {
                string style = (e.GetAttribute("style") ?? string.Empty).Replace(" ", string.Empty);
                if (e.tag == "B" || e.tag == "STRONG" || e.tag == "TH" || style.Contains("font-weight:bold"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The value of a style property written on the element itself, or null.</summary>
        static string StyleOf(Element e, string property, string pattern)
        {
            var m = System.Text.RegularExpressions.Regex.Match(e.GetAttribute("style") ?? string.Empty, @"(?:^|[;\s])" + property + @"\s*:\s*(" + pattern + ")");
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        /// <summary>The value of a style property of the element or, as CSS inherits it, of its nearest ancestor that has one.</summary>
        static string Inherited(Element e, string property, string pattern)
        {
            for (; e != null; e = e.parent)
            {
                string value = StyleOf(e, property, pattern);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>An opaque colour of a style value (#rrggbb or a name), or null for none, transparent and the like.</summary>
        static Color? ColorOf(string value)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                Color color = ColorTranslator.FromHtml(value.Split(' ')[0]);
                return color.A == 255 ? color : (Color?)null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>The background colour written on the element itself, or null.</summary>
        static Color? BackgroundOf(Element e)
        {
            return ColorOf(StyleOf(e, "background(?:-color)?", "[^;]+"));
        }

        /// <summary>The font of an element's text: its font-size in pt and font-family, or its ancestors'.</summary>
        Font FontOf(Element element)
        {
            Font font;
            if (!fonts.TryGetValue(element, out font))
            {
                string size = Inherited(element, "font-size", @"[\d.]+(?=pt)");
                string family = Inherited(element, "font-family", "[^;,]+");
                font = new Font(family == null ? Font.FontFamily.Name : family.Trim('\'', '"'),
                    size == null ? Font.SizeInPoints : float.Parse(size, System.Globalization.CultureInfo.InvariantCulture),
                    IsBold(element) ? FontStyle.Bold : FontStyle.Regular);
                fonts[element] = font;
            }
            return font;
        }

        void Flow(Graphics g, Element element)
        {
            string style = (element.GetAttribute("style") ?? string.Empty).Replace(" ", string.Empty);
            if (element.tag == "HEAD" || element.tag == "SCRIPT" || element.tag == "STYLE" || element.tag == "MAP"
                || style.Contains("display:none") || System.Text.RegularExpressions.Regex.IsMatch(style, @"(^|;)width:0(%|px)?;"))
            {
                return;
            }
            bool block = Blocks.Contains(element.tag);
            int oldIndent = indent;
            if (block)
            {
                NewLine();
                var margin = System.Text.RegularExpressions.Regex.Match(element.GetAttribute("style") ?? string.Empty, @"margin-left:\s*(\d+)px");
                indent += margin.Success ? int.Parse(margin.Groups[1].Value) : 0;
                if (element.tag == "UL" || element.tag == "OL" || element.tag == "BLOCKQUOTE")
                {
                    indent += 16;
                }
                x = Margin + indent;
            }
            int fill = fills.Count, top = y, left = x;
            Color? background = block && element.tag != "BODY" ? BackgroundOf(element) : null;
            if (background.HasValue)
            {
                fills.Add(null);
            }
            if (element.tag == "BR")
            {
                y += lineHeight;
                x = Margin + indent;
                lineHeight = Font.Height;
            }
            else if (element.tag == "IMG")
            {
                Image(element);
            }
            foreach (Node child in element.children)
            {
                if (child is Text)
                {
                    Words(g, (Text)child, element);
                }
                else
                {
                    Flow(g, (Element)child);
                }
            }
            if (block)
            {
                indent = oldIndent;
                NewLine();
                x = Margin + indent;
            }
            if (background.HasValue)
            {
                fills[fill] = Tuple.Create(new Rectangle(left, top, Width - Margin - scrollBar.Width - left, y - top), background.Value);
            }
        }

        void Image(Element img)
        {
            int w, h;
            if (!int.TryParse(img.GetAttribute("width"), out w)) w = 16;
            if (!int.TryParse(img.GetAttribute("height"), out h)) h = 16;
            if (x + w > Width - Margin - scrollBar.Width && x > Margin + indent)
            {
                NewLine();
            }
            Rectangle box = new Rectangle(x, y, w, h);
            boxes.Add(Tuple.Create(box, img, (string)null));
            string map = (img.GetAttribute("usemap") ?? string.Empty).TrimStart('#');
            foreach (Element area in document.root.Descendants().Where(e => e.tag == "MAP" && e.GetAttribute("name") == map).SelectMany(m => m.Descendants()).Where(e => e.tag == "AREA"))
            {
                int[] c = (area.GetAttribute("coords") ?? string.Empty).Split(',').Select(s => { int v; int.TryParse(s.Trim(), out v); return v; }).ToArray();
                if (c.Length == 4)
                {
                    boxes.Add(Tuple.Create(new Rectangle(x + c[0], y + c[1], c[2] - c[0], c[3] - c[1]), area, (string)null));
                }
            }
            x += w + 4;
            lineHeight = Math.Max(lineHeight, h + 2);
        }

        void Words(Graphics g, Text text, Element element)
        {
            Font font = FontOf(element);
            foreach (string word in System.Text.RegularExpressions.Regex.Split(text.text, @"(?<=\s)"))
            {
                if (word.Length == 0)
                {
                    continue;
                }
                string shown = System.Text.RegularExpressions.Regex.Replace(word, @"\s+", " ");
                if (shown == " " && x == Margin + indent)
                {
                    continue;
                }
                int w = TextRenderer.MeasureText(g, shown.TrimEnd(), font, Size.Empty, TextFormatFlags.NoPadding).Width;
                if (shown.EndsWith(" "))
                {
                    w += TextRenderer.MeasureText(g, "a a", font, Size.Empty, TextFormatFlags.NoPadding).Width
                        - TextRenderer.MeasureText(g, "aa", font, Size.Empty, TextFormatFlags.NoPadding).Width;
                }
                if (x + w > Width - Margin - scrollBar.Width && x > Margin + indent)
                {
                    y += lineHeight;
                    x = Margin + indent;
                    lineHeight = Font.Height;
                }
                lineHeight = Math.Max(lineHeight, font.Height);
                boxes.Add(Tuple.Create(new Rectangle(x, y, w, font.Height), element, shown));
                x += w;
            }
        }

        internal Element ElementAt(Point p)
        {
            Point q = new Point(p.X, p.Y + scroll);
            // Boxes are searched from the last added, so an image map area, added after its image,
            // wins over the image beneath it. The scroll offset is added first because boxes hold
            // page coordinates.
            for (int i = boxes.Count - 1; i >= 0; i--)
            {
                if (boxes[i].Item1.Contains(q))
                {
                    return boxes[i].Item2;
                }
            }
            return null;
        }

        static Color? Background(Element e)
        {
            for (; e != null && e.tag == "SPAN"; e = e.parent)
            {
                Color? background = BackgroundOf(e);
                if (background.HasValue)
                {
                    return background;
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(page);
            e.Graphics.TranslateTransform(0, -scroll);
            foreach (var fill in fills)
            {
                using (Brush brush = new SolidBrush(fill.Item2))
                {
                    e.Graphics.FillRectangle(brush, fill.Item1);
                }
            }
            foreach (var box in boxes)
            {
                if (box.Item3 == null)
                {
                    // An image is drawn only when src names a file on disk; a web address or any
                    // other missing file shows a gray box of the given size instead.
                    if (box.Item2.tag == "IMG" && System.IO.File.Exists(box.Item2.GetAttribute("src")))
                    {
                        using (Image image = System.Drawing.Image.FromFile(box.Item2.GetAttribute("src")))
                        {
                            e.Graphics.DrawImage(image, box.Item1);
                        }
                    }
                    else if (box.Item2.tag == "IMG")
                    {
                        e.Graphics.DrawRectangle(Pens.Gray, box.Item1.X, box.Item1.Y, box.Item1.Width - 1, box.Item1.Height - 1);
                    }
                    continue;
                }
                Color? background = Background(box.Item2);
                if (background.HasValue)
                {
                    using (Brush brush = new SolidBrush(background.Value))
                    {
                        e.Graphics.FillRectangle(brush, box.Item1);
                    }
                }
                Color color = ColorOf(Inherited(box.Item2, "color", "#[0-9a-fA-F]{6}|[a-zA-Z]+")) ?? Color.Black;
                TextRenderer.DrawText(e.Graphics, box.Item3, FontOf(box.Item2), box.Item1.Location, color, TextFormatFlags.NoPadding);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (document != null)
            {
                int oldScroll = scroll;
                Layout(document);
                scrollBar.Value = Math.Max(0, Math.Min(oldScroll, contentHeight - Height));
            }
        }

        /// <summary>The page keeps the arrow keys, as a browser does.</summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
        }

        /// <summary>Keys pressed in the page reach the browser control's PreviewKeyDown handlers.</summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (Parent != null)
            {
                typeof(Control).GetMethod("OnPreviewKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(Parent, new object[] { e });
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (scrollBar.Visible)
            {
                scrollBar.Value = Math.Max(0, Math.Min(scroll - e.Delta / 2, contentHeight - Height));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            browser.Raise("mousedown", e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            browser.Raise("mouseup", e.Location);
            // A right-button release opens the browser control's own ContextMenuStrip directly,
            // rather than raising ContextMenuShown as an engine would.
            if (e.Button == MouseButtons.Right && Parent != null && Parent.ContextMenuStrip != null)
            {
                Parent.ContextMenuStrip.Show(this, e.Location);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                browser.Raise("click", e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Every move over the canvas raises mousemove; no mouseover, enter or leave event is
            // raised when the pointer crosses from one element into another.
            browser.Raise("mousemove", e.Location);
        }
    }
}

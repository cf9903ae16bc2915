using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace mBEbrowser
{
    /// <summary>
    /// Shows a hidden TreeView or ListBox of its window as HTML in a web browser on a rounded
    /// gradient panel; the element clicked in that HTML is kept in ElementHTML.
    /// </summary>
    internal class mBEbrowserControl : UserControl
    {
        private static readonly string[] treeIcons = { "kniha-zavrena.png", "kniha-otevrena.png",
            "slozka-zavrena.png", "slozka-otevrena.png", "text.png", "sipka-panel-doprava.png" };

        /// <summary>
        /// The browser the tree or list is drawn in.
        /// </summary>
        internal WebBrowser webBrowser = new WebBrowser();

        private string viewerDataDir = String.Empty;
        private HtmlDocument subscribedDocument;
        private HtmlElement elementHTML;
        private HtmlElement element;
        private Color colorTop;
        private Color colorBottom;
        private int edgeRadius;
        private bool drawOutline;
        private bool drawRain;
        private bool drawBottomImage;
        private string imageBottomName;
        private string listItemImage;
        private int outline;
        private int panelWidth;
        private int panelHeight;

        public mBEbrowserControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.webBrowser.ScrollBarsEnabled = true;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            this.Controls.Add(this.webBrowser);
        }

        /// <summary>
        /// The element under the pointer when the mouse button went down in the document.
        /// </summary>
        public HtmlElement ElementHTML
        {
            get { return this.elementHTML; }
            set { this.elementHTML = value; }
        }

        public HtmlElement Element
        {
            get { return this.element; }
            set { this.element = value; }
        }

        public Color ColorTop
        {
            get { return this.colorTop; }
            set { this.colorTop = value; }
        }

        public Color ColorBottom
        {
            get { return this.colorBottom; }
            set { this.colorBottom = value; }
        }

        public int EdgeRadius
        {
            get { return this.edgeRadius; }
            set { this.edgeRadius = value; }
        }

        public bool DrawOutline
        {
            get { return this.drawOutline; }
            set { this.drawOutline = value; }
        }

        public bool DrawRain
        {
            get { return this.drawRain; }
            set { this.drawRain = value; }
        }

        public bool DrawBottomImage
        {
            get { return this.drawBottomImage; }
            set { this.drawBottomImage = value; }
        }

        /// <summary>
        /// Name of the image at the bottom of the panel.
        /// </summary>
        public string ImageBottomName
        {
            get { return this.imageBottomName; }
            set { this.imageBottomName = value; }
        }

        /// <summary>
        /// File in the viewer data folder drawn before each item of a list.
        /// </summary>
        public string ListItemImage
        {
            get { return this.listItemImage; }
            set { this.listItemImage = value; }
        }

        public int Outline
        {
            get { return this.outline; }
            set { this.outline = value; }
        }

        public int PanelWidth
        {
            get { return this.panelWidth; }
            set { this.panelWidth = value; }
        }

        public int PanelHeight
        {
            get { return this.panelHeight; }
            set { this.panelHeight = value; }
        }

        /// <summary>
        /// Takes the icons from the viewer data folder and follows the clicks in the document.
        /// </summary>
        internal void Initialize(string viewerDataDir)
        {
            this.viewerDataDir = viewerDataDir;
            if (this.webBrowser.Document == null)
            {
                this.webBrowser.Navigate("about:blank");
            }
            if (this.subscribedDocument != this.webBrowser.Document)
            {
                this.subscribedDocument = this.webBrowser.Document;
                this.subscribedDocument.MouseDown += new HtmlElementEventHandler(document_MouseDown);
            }
        }

        /// <summary>
        /// A page drawn by treeUpdate or listBoxUpdate, or the first one loaded, may be a new document: its clicks are followed too.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Initialize(this.viewerDataDir);
        }

        private void document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            this.elementHTML = this.webBrowser.Document.GetElementFromPoint(e.ClientMousePosition);
        }

        /// <summary>
        /// Draws the visible nodes of the tree in the tree's font size, indented by level; the element four
        /// levels above a node's icon and text carries the node's full path as its id.
        /// </summary>
        internal void treeUpdate(TreeView treeView, int height)
        {
            StringBuilder html = new StringBuilder(Page(treeView.Font.SizeInPoints));
            AppendNodes(html, treeView.Nodes, treeView.SelectedNode);
            this.webBrowser.DocumentText = html.Append("</body></html>").ToString();
        }

        private void AppendNodes(StringBuilder html, TreeNodeCollection nodes, TreeNode selectedNode)
        {
            foreach (TreeNode node in nodes)
            {
                string open = node.IsExpanded ? "Open" : String.Empty;
                string select = node == selectedNode ? "Select" : String.Empty;
                int icon = node == selectedNode ? 5 : (node.Nodes.Count == 0 && node.Level > 0 ? 4 : Math.Max(0, node.ImageIndex));
                html.Append("<div id=\"").Append(Encode(node.FullPath)).Append("\"><div><div><div style=\"margin-left:")
                    .Append(node.Level * 16).Append("px;\"><img id=\"tImg").Append(open).Append("\" src=\"")
                    .Append(Encode(IconPath(treeIcons[Math.Min(icon, treeIcons.Length - 1)]))).Append("\" width=\"16\" height=\"16\"> <span id=\"tNode")
                    .Append(open).Append(select).Append("\"").Append(select.Length > 0 ? " style=\"background:#b1d8ef;\"" : String.Empty)
                    .Append(">").Append(Encode(node.Text)).Append("</span></div></div></div></div>");
                if (node.IsExpanded)
                {
                    AppendNodes(html, node.Nodes, selectedNode);
                }
            }
        }

        /// <summary>
        /// Draws the items of the list, the selected one marked; the parent of an item's text has the item's index as its id.
        /// </summary>
        internal void listBoxUpdate(ListBox listBox, int height)
        {
            StringBuilder html = new StringBuilder(Page(9));
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                html.Append("<div id=\"").Append(i).Append("\">");
                if (!String.IsNullOrEmpty(this.listItemImage))
                {
                    html.Append("<img src=\"").Append(Encode(IconPath(this.listItemImage))).Append("\" width=\"16\" height=\"16\"> ");
                }
                html.Append("<span id=\"item").Append(i).Append("\"")
                    .Append(i == listBox.SelectedIndex ? " style=\"background:#b1d8ef;\"" : String.Empty)
                    .Append(">").Append(Encode(listBox.GetItemText(listBox.Items[i]))).Append("</span></div>");
            }
            this.webBrowser.DocumentText = html.Append("</body></html>").ToString();
        }

        private static string Page(float fontSize)
        {
            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\"></head>"
                + "<body style=\"margin:4px;background:transparent;font-family:sans-serif;font-size:"
                + fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt;\">";
        }

        private string IconPath(string name)
        {
            return this.viewerDataDir + "/" + name;
        }

        private static string Encode(string text)
        {
            return (text ?? String.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int inset = this.edgeRadius / 2 + 2;
            this.webBrowser.SetBounds(inset, inset, Math.Max(1, this.Width - 2 * inset), Math.Max(1, this.Height - 2 * inset));
        }

        /// <summary>
        /// Paints the rounded gradient panel as GraphicsPanel does.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Width <= 2 * this.edgeRadius || this.Height <= 2 * this.edgeRadius)
            {
                return;
            }
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(0, 0, this.edgeRadius * 2 + 1, this.edgeRadius * 2 + 1, 180, 90);
            gp.AddArc(rect.Width - this.edgeRadius * 2 - 1, 0, this.edgeRadius * 2 + 1, this.edgeRadius * 2 + 1, 270, 90);
            gp.AddArc(rect.Width - this.edgeRadius * 2 - 1, rect.Height - this.edgeRadius * 2 - 1, this.edgeRadius * 2 + 1, this.edgeRadius * 2 + 1, 0, 90);
            gp.AddArc(0, rect.Height - this.edgeRadius * 2 - 1, this.edgeRadius * 2 + 1, this.edgeRadius * 2 + 1, 90, 90);
            gp.CloseFigure();
            LinearGradientBrush lb = new LinearGradientBrush(rect, this.colorTop, this.colorBottom, LinearGradientMode.Vertical);
            e.Graphics.FillPath(lb, gp);
            lb.Dispose();
            if (this.drawOutline)
            {
                Pen p = new Pen(Color.White, 4);
                e.Graphics.DrawPath(p, gp);
                p.Dispose();
            }
            gp.Dispose();
        }
    }
}

/*
 * Paints the whole form background as a vertical gradient from ColorTop to ColorBottom. When
 * TitleGradientHeight is positive, it then paints a title band across the top, with an optional
 * icon and the form's text. The properties only store values, and OnPaintBackground reads them on
 * each paint. The styles set in the constructor make that painting double-buffered and repeat it
 * on every resize.
 */
#region using directives
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace MultiBankExplorer {
  /// <summary>
  /// The form of the main window and the tool windows: a gradient background
  /// with a title band painted like GraphicsPanel paints its background.
  /// </summary>
  internal class GraphicsForms : Form {

  /// <summary>
  /// Constructor
  /// </summary>
  public GraphicsForms()
  {
			// UserPaint with AllPaintingInWmPaint moves background painting into the paint
			// message, so there is no separate erase pass to flicker; UpdateStyles applies these
			// bits.
			SetStyle ( ControlStyles.UserPaint, true );
			SetStyle ( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle ( ControlStyles.DoubleBuffer, true );
			// ResizeRedraw repaints the whole form on resize, which the gradient needs because it
			// spans the full height.
			SetStyle ( ControlStyles.ResizeRedraw, true );
			SetStyle ( ControlStyles.OptimizedDoubleBuffer, true );
     		UpdateStyles();
	}

  private Color colorTop;
  private Color colorBottom;
  private Color colorTitle;
  private Color colorTitleTop;
  private Color colorTitleBottom;
  private bool colorGradientTitleUse;
  private int titleGradientHeight;
  private bool iconTitleEnable;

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

  /// <summary>
  /// Colour of the title text.
  /// </summary>
  public Color ColorTitle
  {
      get { return this.colorTitle; }
      set { this.colorTitle = value; }
  }

  public Color ColorTitleTop
  {
      get { return this.colorTitleTop; }
      set { this.colorTitleTop = value; }
  }

  public Color ColorTitleBottom
  {
      get { return this.colorTitleBottom; }
      set { this.colorTitleBottom = value; }
  }

  /// <summary>
  /// Whether the title band is a gradient of ColorTitleTop and ColorTitleBottom.
  /// </summary>
  public bool ColorGradientTitleUse
  {
      get { return this.colorGradientTitleUse; }
      set { this.colorGradientTitleUse = value; }
  }

  public int TitleGradientHeight
  {
      get { return this.titleGradientHeight; }
      set { this.titleGradientHeight = value; }
  }

  /// <summary>
  /// Whether the form's icon is drawn in the title band.
  /// </summary>
  public bool IconTitleEnable
  {
      get { return this.iconTitleEnable; }
      set { this.iconTitleEnable = value; }
  }

  /// <summary>
  /// Paint
  /// </summary>
  protected override void OnPaintBackground(PaintEventArgs e)
  {
    // A minimised or zero-size form gives an empty rectangle, which LinearGradientBrush rejects
    // with an exception.
    if (this.Width <= 0 || this.Height <= 0)
      return;
    Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
    LinearGradientBrush lb = new LinearGradientBrush(rect,
        ColorTop, ColorBottom, LinearGradientMode.Vertical);
    e.Graphics.FillRectangle(lb, rect);
    lb.Dispose();
    lb = null;

    if (this.titleGradientHeight > 0)
    {
      Rectangle title = new Rectangle(0, 0, this.Width, this.titleGradientHeight);
      Brush tb;
      if (this.colorGradientTitleUse)
        tb = new LinearGradientBrush(title, ColorTitleTop, ColorTitleBottom, LinearGradientMode.Vertical);
      else
        tb = new SolidBrush(ColorTitleTop);
      e.Graphics.FillRectangle(tb, title);
      tb.Dispose();
      tb = null;

      int textLeft = 8;
      if (this.iconTitleEnable && this.Icon != null)
      {
        // The icon is a square inset 6 pixels top and bottom; with a 40 pixel band it is 28 pixels
        // wide at x 8, so the text starts at 8 + 28 + 6 = 42.
        int size = this.titleGradientHeight - 12;
        e.Graphics.DrawIcon(this.Icon, new Rectangle(8, 6, size, size));
        textLeft += size + 6;
      }
      // The text is centred vertically in the band and clipped to the width to the right of the
      // icon.
      TextRenderer.DrawText(e.Graphics, this.Text, this.Font,
        new Rectangle(textLeft, 0, this.Width - textLeft, this.titleGradientHeight),
        this.colorTitle, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
    }
  }
}
}

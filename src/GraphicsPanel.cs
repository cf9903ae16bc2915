/*
 * Draws a panel as a filled shape with optionally rounded corners, a vertical gradient from
 * ColorTop to ColorBottom and an optional white outline. The constructor turns on user painting
 * and double buffering, and the properties only store values. OnPaint reads those values each time
 * it runs, builds the shape in an off-screen bitmap and then copies that bitmap to the screen.
 */
#region using directives
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace MultiBankExplorer {
  /// <summary>
  /// Summary description for GraphicsPanel.
  /// </summary>
  internal class GraphicsPanel : Panel {

  /// <summary>
  /// Constructor
  /// </summary>
  public GraphicsPanel()
  {
			// UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, and
			// ResizeRedraw repaints the whole panel on every resize so the corners are redrawn at
			// the new size.
			SetStyle ( ControlStyles.UserPaint, true );
			SetStyle ( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle ( ControlStyles.Selectable, true );
			SetStyle ( ControlStyles.StandardClick, true);
			SetStyle ( ControlStyles.StandardDoubleClick, true );
			SetStyle ( ControlStyles.DoubleBuffer, true );
			SetStyle ( ControlStyles.ResizeRedraw, true );
			SetStyle ( ControlStyles.OptimizedDoubleBuffer, true );
			SetStyle ( ControlStyles.Opaque, false );
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
     		UpdateStyles();
	}

  private Color colorTop;
  private Color colorBottom;
  /// <summary>
  /// Radius in pixels; each corner arc is drawn in a square whose side is twice this value, e.g. 10
  /// gives a 20x20 square.
  /// </summary>
  private int edgeRadius;
  private bool roundTopLeftCorner = true;
  private bool roundTopRightCorner = true;
  private bool roundBottomLeftCorner = true;
  private bool roundBottomRightCorner = true;
  private bool drawOutLine = true;

  public Color ColorTop
  {
      get
      {
          return this.colorTop;
      }
      set
      {
          this.colorTop = value;
      }
  }

  public Color ColorBottom
  {
      get
      {
          return this.colorBottom;
      }
      set
      {
          this.colorBottom = value;
      }
  }

  public int EdgeRadius
  {
      get
      {
          return this.edgeRadius;
      }
      set
      {
          this.edgeRadius = value;
      }
  }

  public bool RoundTopLeftCorner
  {
    get
    {
      return this.roundTopLeftCorner;
    }

    set
    {
      this.roundTopLeftCorner = value;
    }
  }

  public bool RoundTopRightCorner
  {
    get
    {
      return this.roundTopRightCorner;
    }

    set
    {
      this.roundTopRightCorner = value;
    }
  }

  public bool RoundBottomLeftCorner
  {
    get
    {
      return this.roundBottomLeftCorner;
    }

    set
    {
      this.roundBottomLeftCorner = value;
    }
  }

  public bool RoundBottomRightCorner
  {
    get
    {
      return this.roundBottomRightCorner;
    }

    set
    {
      this.roundBottomRightCorner = value;
    }
  }

  public bool DrawOutLine
  {
      get
      {
          return this.drawOutLine;
      }
      set
      {
          this.drawOutLine = value;
      }
  }

  /// <summary>
  /// Paint
  /// </summary>
  protected override void OnPaint(PaintEventArgs e)
  {

    // Everything is drawn into this panel-sized bitmap first and copied to the screen in one step
    // at the end.
    Bitmap buffer = new Bitmap(this.Width, this.Height);
    Graphics g = Graphics.FromImage(buffer);
    g.CompositingQuality = CompositingQuality.HighSpeed;
    g.InterpolationMode = InterpolationMode.Low;

    SolidBrush sb = new SolidBrush(Color.Transparent);
    g.FillRectangle(sb, 0, 0, this.Width, this.Height);
    sb.Dispose();
    sb = null;

    Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

    // Corners are added clockwise from the top-left, and the path joins each piece to the next
    // with a straight line, so a zero-length line at a square corner's point keeps that corner
    // sharp. E.g. with width 100 and radius 10, the top-right arc sits in a 20-wide box at x 80
    // and sweeps from 270 to 360 degrees.
    GraphicsPath gp = new GraphicsPath();
    if(this.roundTopLeftCorner)
    	gp.AddArc(0, 0, EdgeRadius*2, EdgeRadius*2, 180, 90);
    else
    	gp.AddLine(0, 0, 0, 0);
    if(this.roundTopRightCorner)
    	gp.AddArc(rect.Width-(edgeRadius*2), 0 , (edgeRadius*2), (edgeRadius*2) , 270 , 90);
    else
    	gp.AddLine(rect.Width, 0, rect.Width, 0);
    if(this.roundBottomRightCorner)
    	gp.AddArc(rect.Width - EdgeRadius*2, rect.Height - (edgeRadius*2), EdgeRadius*2, (edgeRadius*2) , 360 , 90);
    else
    	gp.AddLine(rect.Width, rect.Height, rect.Width, rect.Height);
    if(this.roundBottomLeftCorner)
    	gp.AddArc(0, rect.Height - (edgeRadius*2), (edgeRadius*2), (edgeRadius*2) , 90 , 90);
    else
    	gp.AddLine(0, rect.Height, 0, rect.Height);
    // Joins the bottom-left piece back to the top-left start so FillPath gets a closed shape.
    gp.CloseFigure();

    LinearGradientBrush lb = new LinearGradientBrush(rect,
        ColorTop, ColorBottom, LinearGradientMode.Vertical);
    g.FillPath(lb, gp);
    lb.Dispose();
    lb = null;

		if(this.drawOutLine)
		{
			// The outline arcs are drawn at all four corners whatever the Round flags are; the -1
			// offsets pull the right and bottom arcs one pixel inward to keep them inside the
			// bitmap.
			int penWidth = 4;
			Pen p = new Pen(Color.White, penWidth);
			Rectangle topLeftRectangle = new Rectangle(0,0, edgeRadius*2, edgeRadius*2);
			Rectangle topRightRectangle = new Rectangle(this.Width - edgeRadius*2 -1,0, edgeRadius*2, edgeRadius*2);
			Rectangle bottomLeftRectangle = new Rectangle(0,this.Height - edgeRadius*2 -1, edgeRadius*2, edgeRadius*2);
			Rectangle bottomRightRectangle = new Rectangle(this.Width - edgeRadius*2 -1,this.Height - edgeRadius*2 -1, edgeRadius*2, edgeRadius*2);

		  g.DrawArc(p, topLeftRectangle, 180, 90);
			g.DrawArc(p, topRightRectangle, 270, 90);
			g.DrawArc(p, bottomLeftRectangle, 90, 90);
			g.DrawArc(p, bottomRightRectangle, 360, 90);

			// The straight edges run between the arc end points, inset by the radius from each
			// end.
			g.DrawLine(p, edgeRadius, 0, this.Width-edgeRadius, 0);
			g.DrawLine(p, 0, edgeRadius, 0, this.Height- edgeRadius);
			g.DrawLine(p, this.Width-1, edgeRadius, this.Width-1, this.Height-edgeRadius);
			g.DrawLine(p, edgeRadius, this.Height - 1, Width-EdgeRadius, this.Height-1);

			p.Dispose();
			p = null;
		}

    // The bitmap and its Graphics are disposed only after this copy.
    e.Graphics.DrawImageUnscaled(buffer, 0, 0, this.Width, this.Height);
    g.Dispose();
    g = null;
    buffer.Dispose();
    buffer = null;
  }
}
}

/*
 * Draws a panel whose top corners are rounded. OnPaint fills a strip EdgeRadius tall with two
 * corner arcs joined by straight edges, then fills the remaining height as a plain rectangle, both
 * in ColorBackground. Each part is rendered to its own offscreen bitmap and copied unscaled onto
 * the control. The constructor's styles let the control paint itself double-buffered, repaint on
 * every resize and keep the parent visible through the unfilled corners.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MultiBankExplorer {
	internal class DictionaryLabel:Panel {
		private Color colorBackground=Color.White;
		/// <summary>
		/// Radius of the top corners in pixels. Each bitmap in OnPaint needs a positive height, so
		/// it is expected to lie between 1 and Height minus 1.
		/// </summary>
		private int edgeRadius;
		public DictionaryLabel():base(){
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.ResizeRedraw,true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			this.SetStyle(ControlStyles.Opaque,false);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			this.UpdateStyles();
		}
		
		public Color ColorBackground {
			get { return colorBackground; }
			set { colorBackground=value; }
		}
		
		public int EdgeRadius {
			get {	return edgeRadius; }
			set { edgeRadius=value; }
		}
		
		//Needed for standard background to be painted
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			Bitmap topImage=new Bitmap(this.Width,edgeRadius);
			Graphics g=Graphics.FromImage(topImage);
			g.SmoothingMode=SmoothingMode.HighQuality;
			g.CompositingQuality=CompositingQuality.HighQuality;
  		g.InterpolationMode=InterpolationMode.Default;
			SolidBrush transparentBrush=new SolidBrush(Color.Transparent);
			g.FillRectangle(transparentBrush,0,0,Width,edgeRadius);
			transparentBrush.Dispose();transparentBrush=null;
			Rectangle outerRectange=new Rectangle(0,0,this.Width
				,edgeRadius);
			GraphicsPath boundsPath=new GraphicsPath();
			// With Width 200 and EdgeRadius 10, the first arc sits in the 20x20 square at x=0 and
			// runs from (0,10) up to (10,0). The second sits at x=180 and runs from (190,0) to
			// (200,10), and the path joins them with a straight top edge.
			boundsPath.AddArc(0,0,edgeRadius*2,EdgeRadius*2,180,90);
  		boundsPath.AddArc(outerRectange.Width-edgeRadius*2,0
  		,edgeRadius*2,edgeRadius*2,270,90);
  		// Closing joins (200,10) back to (0,10), so the strip ends in a flat bottom edge that
  		// meets the rectangle drawn below it.
  		boundsPath.CloseFigure();
  		SolidBrush backgroundBrush=new SolidBrush(this.colorBackground);
			g.FillPath(backgroundBrush,boundsPath);
			backgroundBrush.Dispose();backgroundBrush=null;
			e.Graphics.DrawImageUnscaled(topImage,0,0,this.Width,edgeRadius);
			g.Dispose();g=null;
			topImage.Dispose();topImage=null;
			Bitmap botParts=new Bitmap(this.Width,this.Height-edgeRadius);
			g=Graphics.FromImage(botParts);
			g.SmoothingMode=SmoothingMode.Default;
			g.CompositingQuality=CompositingQuality.HighQuality;
  		g.InterpolationMode=InterpolationMode.Default;
			transparentBrush=new SolidBrush(this.colorBackground);
			g.FillRectangle(transparentBrush,0,edgeRadius,this.Width
			,this.Height-edgeRadius);
			transparentBrush.Dispose();transparentBrush=null;
			Rectangle outerRectange2=new Rectangle(0,edgeRadius,this.Width
				,this.Height-edgeRadius);
			GraphicsPath boundsPath2=new GraphicsPath();
			boundsPath2.AddRectangle(new Rectangle(0,0,outerRectange2.Width
			,outerRectange2.Height));
  		boundsPath2.CloseFigure();
  		SolidBrush backgroundBrush2=new SolidBrush(this.colorBackground);
			g.FillPath(backgroundBrush2,boundsPath2);
			backgroundBrush2.Dispose();backgroundBrush2=null;
			e.Graphics.DrawImageUnscaled(botParts,0,edgeRadius,this.Width
			,this.Height-edgeRadius);
			g.Dispose();g=null;
			botParts.Dispose();botParts=null;
		}
	}
}

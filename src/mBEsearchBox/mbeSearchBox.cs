using System.Drawing;
using System.Windows.Forms;

namespace mBEsearchBox {
	/// <summary>
	/// The search box of the main window: a text field on a white rounded field.
	/// </summary>
	internal class mbeSearchBox:UserControl {
		private TextBox textField=new TextBox();
		
		public mbeSearchBox():base(){
			this.textField.BorderStyle=BorderStyle.None;
			this.textField.Font=new Font(FontFamily.GenericSansSerif,12f);
			this.Controls.Add(this.textField);
		}
		
		/// <summary>
		/// The text field the searched word is typed in.
		/// </summary>
		public TextBox TextField {
			get { return textField; }
		}
		
		protected override void OnForeColorChanged(System.EventArgs e) {
			base.OnForeColorChanged(e);
			this.textField.ForeColor=this.ForeColor;
		}
		
		protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout(e);
			this.textField.SetBounds(8,(this.Height-this.textField.Height)/2,this.Width-16,this.textField.Height);
		}
		
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.FillRectangle(Brushes.White,0,0,this.Width,this.Height);
			e.Graphics.DrawRectangle(Pens.Silver,0,0,this.Width-1,this.Height-1);
		}
	}
}

namespace MultiBankExplorer.Presentation {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// The list of the last searched words shown under the search box; a click on a word chooses it.
	/// </summary>
	internal class HistoryBox:Form {
		private String selectedWord;
		
		internal HistoryBox(List<String> words,int x,int y,Size size) {
			this.FormBorderStyle=FormBorderStyle.None;
			this.ShowInTaskbar=false;
			this.TopMost=true;
			this.StartPosition=FormStartPosition.Manual;
			this.BackColor=Color.White;
			this.Location=new Point(x,y);
			this.Size=size;
			int top=4;
			foreach (String word in words) {
				Label label=new Label();
				label.Text=word;
				label.AutoSize=false;
				label.SetBounds(6,top,size.Width-12,20);
				label.Cursor=Cursors.Hand;
				label.Click+=new EventHandler(label_Click);
				this.Controls.Add(label);
				top+=22;
			}
		}
		
		/// <summary>
		/// The word whose label was clicked.
		/// </summary>
		internal String SelectedWord {
			get { return selectedWord; }
		}
		
		private void label_Click(Object sender,EventArgs e) {
			this.selectedWord=((Label)sender).Text;
		}
	}
}

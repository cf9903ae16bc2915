/*
 * A borderless, topmost form with no icon, taskbar entry, resize grip or maximize and minimize
 * boxes; its remaining appearance comes from the resources applied in InitializeComponent.
 */
namespace MultiBankExplorer.Presentation {
	using System.Drawing;
	using System.Windows.Forms;
	
	internal class SplashScreen:Form {
		
		private System.ComponentModel.IContainer components;
		
  	internal SplashScreen() {
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing)
			if(components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		void InitializeComponent() {
  		System.ComponentModel.ComponentResourceManager resources = 
		new System.ComponentModel.ComponentResourceManager
		(typeof(SplashScreen));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
  		this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}

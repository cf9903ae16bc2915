/*
 * Shows one image file in a small window that has a toolbar and a 15-pixel margin around the
 * picture. The constructor loads the path given as the first argument through ImageLoader and
 * sizes the picture box and the window to fit it. Toolbar actions (zoom, full screen, 1:1, default
 * size, rotate, flip) redraw pictureBox.Image from displayedImage.ImageData, scaled to the size
 * they want. Dragging the picture moves the window, or pans the picture when the window is
 * maximized. Dragging a margin edge sets flags in the form's MouseDown, and the global mouse hook
 * then turns each cursor step into a ProportionalResize call until MouseUp clears the flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using MultiBankExplorer.Data;

namespace mBEbrowserSpace
{
    public class IllustrationFrm : Form
    {
        /// <summary>
        /// Margin in pixels on each side between the window edge and the toolbar container; it
        /// matches the container's designer location of (15, 15) and is added twice to every
        /// computed window size.
        /// </summary>
        private static int BorderWidth = 15;
        /// <summary>
        /// Maximum width for the default image size: half the primary working area minus both
        /// margins and 7 pixels, so a 1920-pixel-wide working area gives 960 - 37 = 923.
        /// </summary>
        private static int DefaultMaxImageWidth = (Screen.PrimaryScreen.WorkingArea.Width) / 2 - (2 * BorderWidth + 7);
        /// <summary>
        /// Maximum height for the default image size: the full working-area height minus both
        /// margins, 7 pixels and a further 75, so a 1040-pixel-high working area gives 1040 - 37 -
        /// 75 = 928.
        /// </summary>
        private static int DefaultMaxImageHeight = (Screen.PrimaryScreen.WorkingArea.Height) - (2 * BorderWidth + 7) - 75;
        /// <summary>
        /// Pixels added to or removed from one side of the picture on each zoom click; the other
        /// side follows the aspect ratio.
        /// </summary>
        private static int ZoomStep = 40;

        /// <summary>
        /// True after the full-screen button has enlarged the window; zooming, 1:1, default size
        /// and maximizing all reset it and restore the button icon.
        /// </summary>
        private bool fullscreenMode = false;        
        /// <summary>
        /// Set when entering full screen so that the next SizeChanged in the normal state stretches
        /// the picture to the content panel; that handler clears it after using it once.
        /// </summary>
        private bool maximizeImage;
        /// <summary>
        /// True between MouseDown and MouseUp on the picture box, which makes MouseMove drag the
        /// window or pan the picture.
        /// </summary>
        private bool pictureMoving;
        /// <summary>
        /// Screen positions and control locations captured at MouseDown on the picture box;
        /// MouseMove adds the cursor's travel since then to these start locations.
        /// </summary>
        private Point pictureBoxMousePosition = new Point();
        private Point windowMousePosition = new Point();
        private Point pictureBoxLocation = new Point();
        private Point windowLocation = new Point();
        private Size previouseWindowsSize = new Size();        
        /// <summary>
        /// Thickness of the toolbar added to the computed window size: its width when docked left
        /// or right, its height when docked top or bottom.
        /// </summary>
        private int widthAdd = 0, heightAdd = 0;
        /// <summary>
        /// Edge-resize state: resizing is on between the form's MouseDown in an edge zone and
        /// MouseUp, and the five zones are disjoint, so at most one edge flag is true at a time.
        /// </summary>
        private bool resizing = false;       
        private bool leftBorder = false;
        private bool rightBorder = false;
        private bool bottomBorder = false;
        private bool leftBottomBorder = false;
        private bool rightBottomBorder = false;
        /// <summary>
        /// True while the picture is shown at the image's natural size; ImageLoader.InitialSize can
        /// also set it through its ref parameter, and SizeChanged skips rescaling once for it and
        /// then clears it.
        /// </summary>
        private bool isOneToOne = false;
        /// <summary>
        /// Screen cursor position of the last edge-drag step; MouseDown sets it and every hook
        /// event overwrites it, so each resize step uses only the movement since the previous
        /// event.
        /// </summary>
        private Point mouseScreenPositionBtnDown = new Point();
        private Size clientSizeBtnDown = new Size();        
        /// <summary>
        /// Picture size saved when entering full screen, so that leaving full screen can rescale
        /// the image back to it.
        /// </summary>
        private Size imageBeforeFullScreenSize = new Size();
        
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Releases the designer components, including the mouse hook and the timer, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the layout. The toolbar sits in the container's top panel, and the picture box
        /// and the maximize and two close buttons sit in the content panel, with the buttons
        /// anchored to the bottom. The mouse hook's MouseMove supplies screen coordinates for edge
        /// resizing. KeyPreview lets Escape reach the form's KeyPress even when a child control has
        /// focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IllustrationFrm));
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.fullScreenToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.oneToOneToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.intialSizeToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.rotateToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.flipHorizontalToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.maximizeBtn = new System.Windows.Forms.Button();
            this.rightCloseBtn = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.mouseHooK = new global::Microsoft.Win32.MouseHookComponent(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.leftCloseBtn = new System.Windows.Forms.Button();
            this.menuToolStrip.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuToolStrip
            // 
            this.menuToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fullScreenToolStripBtn,
									this.zoomInToolStripBtn,
									this.zoomOutToolStripBtn,
									this.oneToOneToolStripBtn,
									this.intialSizeToolStripBtn,
									this.rotateToolStripBtn,
									this.flipHorizontalToolStripBtn});
            this.menuToolStrip.Location = new System.Drawing.Point(0, 0);
            this.menuToolStrip.Name = "menuToolStrip";
            this.menuToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuToolStrip.Size = new System.Drawing.Size(263, 25);
            this.menuToolStrip.Stretch = true;
            this.menuToolStrip.TabIndex = 0;
            this.menuToolStrip.Text = "menuToolStrip";
            this.menuToolStrip.LocationChanged += new System.EventHandler(this.menuToolStrip_LocationChanged);
            // 
            // fullScreenToolStripBtn
            // 
            this.fullScreenToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
            this.fullScreenToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenToolStripBtn.Name = "fullScreenToolStripBtn";
            this.fullScreenToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.fullScreenToolStripBtn.Text = "fullScreenToolStripBtn";
            this.fullScreenToolStripBtn.Click += new System.EventHandler(this.fullScreenToolStripBtn_Click);
            // 
            // zoomInToolStripBtn
            // 
            this.zoomInToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInToolStripBtn.Image = global::RalsaVel.Properties.Resources.zoom_in;
            this.zoomInToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInToolStripBtn.Name = "zoomInToolStripBtn";
            this.zoomInToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.zoomInToolStripBtn.Text = "zoomInToolStripBtn";
            this.zoomInToolStripBtn.Click += new System.EventHandler(this.zoomInToolStripBtn_Click);
            // 
            // zoomOutToolStripBtn
            // 
            this.zoomOutToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutToolStripBtn.Image = global::RalsaVel.Properties.Resources.zoom_out;
            this.zoomOutToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutToolStripBtn.Name = "zoomOutToolStripBtn";
            this.zoomOutToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.zoomOutToolStripBtn.Text = "zoomOutToolStripBtn";
            this.zoomOutToolStripBtn.Click += new System.EventHandler(this.zoomOutToolStripBtn_Click);
            // 
            // oneToOneToolStripBtn
            // 
            this.oneToOneToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.oneToOneToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("oneToOneToolStripBtn.Image")));
            this.oneToOneToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.oneToOneToolStripBtn.Name = "oneToOneToolStripBtn";
            this.oneToOneToolStripBtn.Size = new System.Drawing.Size(26, 22);
            this.oneToOneToolStripBtn.Text = "1:1";
            this.oneToOneToolStripBtn.Click += new System.EventHandler(this.oneToOneToolStripBtn_Click);
            // 
            // intialSizeToolStripBtn
            // 
            this.intialSizeToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.intialSizeToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("intialSizeToolStripBtn.Image")));
            this.intialSizeToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.intialSizeToolStripBtn.Name = "intialSizeToolStripBtn";
            this.intialSizeToolStripBtn.Size = new System.Drawing.Size(36, 22);
            this.intialSizeToolStripBtn.Text = "50 %";
            this.intialSizeToolStripBtn.ToolTipText = "50%";
            this.intialSizeToolStripBtn.Click += new System.EventHandler(this.intialSizeToolStripBtn_Click);
            // 
            // rotateToolStripBtn
            // 
            this.rotateToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rotateToolStripBtn.Image = global::RalsaVel.Properties.Resources._180_CW;
            this.rotateToolStripBtn.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rotateToolStripBtn.Name = "rotateToolStripBtn";
            this.rotateToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.rotateToolStripBtn.Text = "Otočit o 180st.";
            this.rotateToolStripBtn.Click += new System.EventHandler(this.rotateToolStripBtn_Click);
            // 
            // flipHorizontalToolStripBtn
            // 
            this.flipHorizontalToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.flipHorizontalToolStripBtn.Image = global::RalsaVel.Properties.Resources.FlipVertical;
            this.flipHorizontalToolStripBtn.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.flipHorizontalToolStripBtn.Name = "flipHorizontalToolStripBtn";
            this.flipHorizontalToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.flipHorizontalToolStripBtn.Text = "Zrcadlit horizontálně";
            this.flipHorizontalToolStripBtn.Click += new System.EventHandler(this.flipHorizontalToolStripBtn_Click);
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripContainer.ContentPanel.Controls.Add(this.maximizeBtn);
            this.toolStripContainer.ContentPanel.Controls.Add(this.leftCloseBtn);
            this.toolStripContainer.ContentPanel.Controls.Add(this.rightCloseBtn);
            this.toolStripContainer.ContentPanel.Controls.Add(this.pictureBox);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(263, 281);
            this.toolStripContainer.Location = new System.Drawing.Point(15, 15);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(263, 306);
            this.toolStripContainer.TabIndex = 2;
            this.toolStripContainer.Text = "toolStripContainer";
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuToolStrip);
            // 
            // maximizeBtn
            // 
            this.maximizeBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.maximizeBtn.BackgroundImage = global::RalsaVel.Properties.Resources.maximize;
            this.maximizeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.maximizeBtn.Location = new System.Drawing.Point(119, 256);
            this.maximizeBtn.Name = "maximizeBtn";
            this.maximizeBtn.Size = new System.Drawing.Size(25, 25);
            this.maximizeBtn.TabIndex = 5;
            this.maximizeBtn.UseVisualStyleBackColor = true;
            this.maximizeBtn.Click += new System.EventHandler(this.maximizeBtn_Click);
            // 
            // rightCloseBtn
            // 
            this.rightCloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rightCloseBtn.BackgroundImage = global::RalsaVel.Properties.Resources.window_close;
            this.rightCloseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.rightCloseBtn.Location = new System.Drawing.Point(238, 256);
            this.rightCloseBtn.Margin = new System.Windows.Forms.Padding(0);
            this.rightCloseBtn.Name = "rightCloseBtn";
            this.rightCloseBtn.Size = new System.Drawing.Size(25, 25);
            this.rightCloseBtn.TabIndex = 4;
            this.rightCloseBtn.Click += new System.EventHandler(this.rightCloseBtn_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox.Location = new System.Drawing.Point(11, 15);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(234, 190);
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // mouseHooK
            // 
            this.mouseHooK.MouseMove += new Microsoft.Win32.MouseHookEventHandler(this.mouseHooK_MouseMove);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 30;
            // 
            // leftCloseBtn
            // 
            this.leftCloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.leftCloseBtn.BackgroundImage = global::RalsaVel.Properties.Resources.window_close;
            this.leftCloseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.leftCloseBtn.Location = new System.Drawing.Point(0, 256);
            this.leftCloseBtn.Margin = new System.Windows.Forms.Padding(0);
            this.leftCloseBtn.Name = "leftCloseBtn";
            this.leftCloseBtn.Size = new System.Drawing.Size(25, 25);
            this.leftCloseBtn.TabIndex = 3;
            this.leftCloseBtn.Click += new System.EventHandler(this.leftCloseBtn_Click);
            // 
            // IllustrationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(292, 336);
            this.Controls.Add(this.toolStripContainer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "IllustrationFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResizeBegin += new System.EventHandler(this.IllustrationFrm_ResizeBegin);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IllustrationFrm_MouseUp);
            this.SizeChanged += new System.EventHandler(this.IllustrationFrm_SizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IllustrationFrm_MouseDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IllustrationFrm_KeyPress);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IllustrationFrm_MouseMove);
            this.ResizeEnd += new System.EventHandler(this.IllustrationFrm_ResizeEnd);
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        private ToolStrip menuToolStrip;
        private PictureBox pictureBox;
        private ToolStripContainer toolStripContainer;
        private ToolStripButton fullScreenToolStripBtn;
        private ToolStripButton zoomInToolStripBtn;
        private ToolStripButton zoomOutToolStripBtn;
        private MouseHookComponent mouseHooK;
        private DisplayedImage displayedImage;
        private Timer timer;
        private ToolStripButton oneToOneToolStripBtn;
        private ToolStripButton intialSizeToolStripBtn;
        private Button rightCloseBtn;
        private Button maximizeBtn;
        private ToolStripButton rotateToolStripBtn;
        private ToolStripButton flipHorizontalToolStripBtn;
        private Button leftCloseBtn;
        /// <summary>
        /// Image path from the command line; when it stays empty, nothing is loaded and
        /// displayedImage stays null, which every image handler checks first.
        /// </summary>
        private string arg = "";
        /// <summary>
        /// args must not be null, because its Length is read before anything else.
        /// InitializeComponent has to run before the picture box is touched, and the initial scaled
        /// image is limited to DefaultMaxImageWidth by DefaultMaxImageHeight.
        /// </summary>
        internal IllustrationFrm(string[] args)
        {
            if (args.Length > 0)
            {
                arg = args[0];
            }
            InitializeComponent();
            if (!String.IsNullOrEmpty(arg))
            {
                this.displayedImage = ImageLoader.LoadImage(arg);                
                pictureBox.Image = ImageLoader.InitialSize(displayedImage.ImageData, arg, DefaultMaxImageWidth, DefaultMaxImageHeight, ref isOneToOne);

            }            
            // The window is fitted to the image only when loading produced one; otherwise it keeps
            // its designer size.
            if (displayedImage != null)
            {
                WindowAccordingImageResize();
            }
        }

        /// <summary>
        /// Fits the window around the current picture. It works out the toolbar thickness from the
        /// panel the toolbar is docked in and sizes the picture box to the image plus the white
        /// stripe. The client size becomes image + toolbar + 2 × 15. For a 400×300 image with a
        /// 25-pixel top toolbar, the client size is 430 wide and 300 + stripe + 25 + 30 high.
        /// </summary>
        private void WindowAccordingImageResize()
        {
            if (displayedImage != null)
            {
                widthAdd = 0;
                heightAdd = 0;
                // A control has only one parent, so at most one of these four checks matches; if
                // the toolbar is in none of the panels, both additions stay 0.
                if (menuToolStrip.Parent == toolStripContainer.RightToolStripPanel)
                {
                    widthAdd = menuToolStrip.Width;
                }
                if (menuToolStrip.Parent == toolStripContainer.LeftToolStripPanel)
                {
                    widthAdd = menuToolStrip.Width;
                }
                if (menuToolStrip.Parent == toolStripContainer.TopToolStripPanel)
                {
                    heightAdd = menuToolStrip.Height;
                }
                if (menuToolStrip.Parent == toolStripContainer.BottomToolStripPanel)
                {
                    heightAdd = menuToolStrip.Height;
                }               
                if (pictureBox.Image != null)
                {
                    pictureBox.Width = pictureBox.Image.Width;
                    pictureBox.Height = pictureBox.Image.Height + MbeSettings.ImageWhiteStripe;
                }
                else
                {                    
                    // With no scaled image yet, the full-size image data is shown unscaled.
                    pictureBox.Width = displayedImage.ImageData.Width;
                    pictureBox.Height = displayedImage.ImageData.Height + MbeSettings.ImageWhiteStripe;
                    pictureBox.Image = displayedImage.ImageData;
                }
                                
                int width = pictureBox.Image.Width + widthAdd + BorderWidth * 2;
                int height = pictureBox.Image.Height + MbeSettings.ImageWhiteStripe + heightAdd + BorderWidth * 2;
                ClientSize = new Size(width, height);
            }
            // Recorded even when no image is loaded.
            previouseWindowsSize = ClientSize;
        }
        
        /// <summary>
        /// Enlarges the window from the top-left of the working area to fill it along whichever
        /// dimension runs out first, keeping the picture's aspect ratio. The picture itself is
        /// stretched to the content panel by the SizeChanged handler that the Size assignment
        /// raises, because maximizeImage is set beforehand. A second click rescales to the saved
        /// size and refits the window.
        /// </summary>
        void fullScreenToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                if (!fullscreenMode)
                {
                    imageBeforeFullScreenSize = pictureBox.Image.Size;
                    Screen screen = Screen.PrimaryScreen;
                    Location = new Point(0, 0);
                    maximizeImage = true;
                    WindowState = FormWindowState.Normal;
                    // Aspect ratio of the displayed picture, with the white stripe counted in its
                    // height.
                    double imageRatio = (double)pictureBox.Image.Width / ((double)pictureBox.Image.Height + MbeSettings.ImageWhiteStripe);
                    // Integer division of available space by current size picks the limiting axis.
                    // For a 1920×1040 working area and a 430×380 window, 1913 / 430 = 4 and 1040 /
                    // 380 = 2, so the height is limited: the window becomes 1040 high and (1040 −
                    // heightAdd − 7) × ratio wide.
                    if ((screen.WorkingArea.Width - 7) / Size.Width >= screen.WorkingArea.Height / Size.Height)
                    {
                        Size = new Size((int)((screen.WorkingArea.Height - heightAdd - 7) * imageRatio), screen.WorkingArea.Height);
                    }
                    else
                    {
                        // In the width-limited case the window spans the working width, and its
                        // height is the picture height for that width plus the window's
                        // non-content part (its outer height minus the content panel height).
                        Size = new Size(screen.WorkingArea.Width, (int)((screen.WorkingArea.Width - 7) / imageRatio + (Size.Height - toolStripContainer.ContentPanel.Height)));
                    }                    
                    pictureBox.Left = 0;
                    pictureBox.Top = 0;
                    fullscreenMode = true;
                    fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.normalscreen;
                }
                else
                {
                    // Rescales from the unmodified image data rather than the enlarged bitmap,
                    // then fits the window to the result.
                    pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, imageBeforeFullScreenSize.Width, imageBeforeFullScreenSize.Height);                    
                    WindowAccordingImageResize();
                    fullscreenMode = false;
                    fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
                }
            }
        }

        /// <summary>
        /// Zoom in. When maximized, the picture box grows around its own centre: ZoomStep is added
        /// to the longer side and the other side grows by its share. A 800×600 picture (stripe
        /// included) grows by 40×30. Otherwise the window grows and the SizeChanged handler
        /// rescales the picture to the new content panel.
        /// </summary>
        void zoomInToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    int pictureBoxCenterX = pictureBox.Location.X + (int)(pictureBox.Width / 2.0);
                    int pictureBoxCenterY = pictureBox.Location.Y + (int)(pictureBox.Height / 2.0);
                    Size size = pictureBox.Size;
                    if (pictureBox.Image.Width > pictureBox.Image.Height + MbeSettings.ImageWhiteStripe)
                    {   
                        int newHeight = (int)(((pictureBox.Image.Height + MbeSettings.ImageWhiteStripe) * ZoomStep) / pictureBox.Image.Width);
                        size = new Size(pictureBox.Size.Width + ZoomStep, pictureBox.Size.Height + newHeight);
                    }
                    else
                    {   
                        int newWidth = (int)((pictureBox.Image.Width * ZoomStep) / (pictureBox.Image.Height + MbeSettings.ImageWhiteStripe));
                        size = new Size(pictureBox.Size.Width + newWidth, pictureBox.Size.Height + MbeSettings.ImageWhiteStripe + ZoomStep);
                    }
                    // The new location is the old centre minus half the new size, so the picture's
                    // centre stays fixed while it grows.
                    pictureBox.Location = new Point(pictureBoxCenterX - (int)(size.Width / 2.0), pictureBoxCenterY - (int)(size.Height / 2.0));
                    pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, size.Width, size.Height);                    
                    pictureBox.Size = size;
                }
                else
                {
                    double imageRatio = (double)pictureBox.Image.Width / ((double)pictureBox.Image.Height + MbeSettings.ImageWhiteStripe);
                    int newHeight = pictureBox.Image.Height + MbeSettings.ImageWhiteStripe;
                    int newWidth = pictureBox.Image.Width;
                    // A landscape or square picture grows in height and its width follows the
                    // ratio; a portrait picture grows in width. At ratio 1.5 and height 300, the
                    // height becomes 340 and the width 510, giving a client size of 534 × (340 +
                    // heightAdd + 24).
                    if (imageRatio >= 1)
                    {
                        newHeight = newHeight + ZoomStep;
                        newWidth = (int)(newHeight * imageRatio);
                    }
                    else
                    {
                        newWidth = newWidth + ZoomStep;
                        newHeight = (int)(newWidth / imageRatio);
                    }
                    
                    ClientSize = new Size(newWidth + 24, newHeight + heightAdd + 24);
                    Refresh();
                    previouseWindowsSize = ClientSize;
                }
                // Any zoom leaves full-screen mode and restores the full-screen icon.
                fullscreenMode = false;
                fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
            }
        }

        /// <summary>
        /// Zoom out, the mirror of zoom in. When maximized, the proportion of the shrink comes from
        /// the original image dimensions rather than from the current bitmap.
        /// </summary>
        void zoomOutToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    int pictureBoxCenterX = pictureBox.Location.X + (int)(pictureBox.Width / 2.0);
                    int pictureBoxCenterY = pictureBox.Location.Y + (int)(pictureBox.Height / 2.0);
                    Size size = pictureBox.Size;
                    if (displayedImage.OriginalImageWidth > displayedImage.OriginalImageHeight + MbeSettings.ImageWhiteStripe)
                    {
                        int newHeight = (int)(((displayedImage.OriginalImageHeight + MbeSettings.ImageWhiteStripe) * ZoomStep) / displayedImage.OriginalImageWidth);
                        size = new Size(pictureBox.Size.Width - ZoomStep, pictureBox.Size.Height - newHeight);
                    }
                    else
                    {
                        int newWidth = (int)((displayedImage.OriginalImageWidth * ZoomStep) / (displayedImage.OriginalImageHeight + MbeSettings.ImageWhiteStripe));
                        size = new Size(pictureBox.Size.Width - newWidth, pictureBox.Size.Height - ZoomStep);
                    }
                    pictureBox.Location = new Point(pictureBoxCenterX - (int)(size.Width / 2.0), pictureBoxCenterY - (int)(size.Height / 2.0));
                    pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, size.Width, size.Height);                    
                    pictureBox.Size = size;
                }
                else
                {
                    // Shrinks only while at least one client dimension would stay above 100 after
                    // the step, in line with the form's 100×100 minimum size.
                    if (ClientSize.Width - ZoomStep > 100 || ClientSize.Height - ZoomStep > 100)
                    {
                        double imageRatio = (double)pictureBox.Image.Width / ((double)pictureBox.Image.Height + MbeSettings.ImageWhiteStripe);
                        int newHeight = pictureBox.Image.Height + MbeSettings.ImageWhiteStripe;
                        int newWidth = pictureBox.Image.Width;
                        if (imageRatio >= 1)
                        {
                            newHeight = newHeight - ZoomStep;
                            newWidth = (int)(newHeight * imageRatio);
                        }
                        else
                        {
                            newWidth = newWidth - ZoomStep;
                            newHeight = (int)(newWidth / imageRatio);
                        }
                        
                        ClientSize = new Size(newWidth + 24, newHeight + heightAdd + 24);
                        Refresh();
                        previouseWindowsSize = ClientSize;
                    }
                }
                fullscreenMode = false;
                fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
            }
        }

        /// <summary>
        /// Starts a drag. It captures the cursor in screen terms relative to both the picture box
        /// and the form, together with both controls' current locations.
        /// </summary>
        void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            pictureMoving = true;
            // e.Location is relative to the picture box. Each conversion differs from the real
            // cursor by a fixed offset that does not change during the drag, so subtracting the
            // start point leaves exactly the cursor's travel.
            pictureBoxMousePosition = pictureBox.PointToScreen(e.Location);
            windowMousePosition = PointToScreen(e.Location);
            pictureBoxLocation = pictureBox.Location;
            windowLocation = Location;
        }

        /// <summary>
        /// Ends the picture drag and records the client size.
        /// </summary>
        void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            pictureMoving = false;
            previouseWindowsSize = ClientSize;
        }

        /// <summary>
        /// While dragging, a maximized window pans the picture box inside it, and a normal window
        /// moves the whole window by the same travel.
        /// </summary>
        void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (pictureMoving)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    Point newP = pictureBox.PointToScreen(e.Location);
                    pictureBox.Left = pictureBoxLocation.X + newP.X - pictureBoxMousePosition.X;
                    pictureBox.Top = pictureBoxLocation.Y + newP.Y - pictureBoxMousePosition.Y;
                }
                else
                {
                    Point newP = PointToScreen(e.Location);
                    this.Left = windowLocation.X + newP.X - windowMousePosition.X;
                    this.Top = windowLocation.Y + newP.Y - windowMousePosition.Y;
                }
            }
        }

        /// <summary>
        /// Runs when the toolbar moves to another panel. It recomputes the toolbar thickness for
        /// the new docking side and enlarges the content panel by that thickness along the matching
        /// axis.
        /// </summary>
        private void menuToolStrip_LocationChanged(object sender, EventArgs e)
        {
            if (menuToolStrip.Parent == toolStripContainer.TopToolStripPanel || menuToolStrip.Parent == toolStripContainer.BottomToolStripPanel)
            {
                widthAdd = 0;
                heightAdd = menuToolStrip.Height;
                toolStripContainer.ContentPanel.Size = new Size(toolStripContainer.ContentPanel.Size.Width, toolStripContainer.ContentPanel.Size.Height + menuToolStrip.Height);
            }
            else
            {
                widthAdd = menuToolStrip.Width;
                heightAdd = 0;
                toolStripContainer.ContentPanel.Size = new Size(toolStripContainer.ContentPanel.Size.Width + menuToolStrip.Width, toolStripContainer.ContentPanel.Size.Height);
            }
        }

        /// <summary>
        /// Records the client size after a system resize ends.
        /// </summary>
        private void IllustrationFrm_ResizeEnd(object sender, EventArgs e)
        {
            previouseWindowsSize = ClientSize;
        }

        private void IllustrationFrm_ResizeBegin(object sender, EventArgs e)
        {
            ClientRectangle.Inflate(ClientRectangle.Width, ClientRectangle.Height);
        }
        
        /// <summary>
        /// Keeps the picture in step with the window state. Maximized drops TopMost, leaves full
        /// screen and centres the picture box. Normal sets TopMost and either stretches the picture
        /// for full screen or refits it to the content panel at the top-left. Minimized changes
        /// nothing.
        /// </summary>
        private void IllustrationFrm_SizeChanged(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
            
                if (WindowState == FormWindowState.Maximized)
                {
                    TopMost = false;
                    fullscreenMode = false;
                    fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
                    maximizeBtn.BackgroundImage = global::RalsaVel.Properties.Resources.normal;
                    pictureBox.Location = new Point(Location.X + ((ClientSize.Width / 2) - (pictureBox.Width / 2)) - BorderWidth, Location.Y + ((ClientSize.Height / 2) - (pictureBox.Height / 2)) - heightAdd);
                }
                else if (WindowState != FormWindowState.Minimized)
                {
                    maximizeBtn.BackgroundImage = global::RalsaVel.Properties.Resources.maximize;
                    TopMost = true;
                    if (maximizeImage)
                    {
                        pictureBox.Size = toolStripContainer.ContentPanel.Size;
                        pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, pictureBox.Size.Width, pictureBox.Size.Height);                        
                        maximizeImage = false;
                    }
                    else
                    {
                        // Skipping the rescale lets a 1:1 picture survive the window resize that
                        // WindowAccordingImageResize makes; the flag is cleared so the next resize
                        // rescales again.
                        if (!isOneToOne)
                        {
                            Size newSize = new Size(toolStripContainer.ContentPanel.Size.Width, toolStripContainer.ContentPanel.Size.Height);
                            pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, newSize.Width, newSize.Height);
                            pictureBox.Size = pictureBox.Image.Size;
                        }
                        isOneToOne = false;
                        pictureBox.Left = 0;
                        pictureBox.Top = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Raised only over the form's margin outside child controls. It sets a resize cursor in
        /// 20-pixel bands along the left, right and bottom edges and in both bottom corners; the
        /// top edge has no zone, and nothing changes during an active resize.
        /// </summary>
        void IllustrationFrm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!resizing)
            {
                if (e.Location.X > -5 && e.Location.X < 20 && e.Location.Y > 20 && e.Location.Y < ClientSize.Height - 20)
                {
                    Cursor.Current = Cursors.SizeWE;
                }
                if (e.Location.X > ClientSize.Width - 20 && e.Location.X < ClientSize.Width + 5 && e.Location.Y > 20 && e.Location.Y < ClientSize.Height - 20)
                {
                    Cursor.Current = Cursors.SizeWE;
                }
                if (e.Location.X > 20 && e.Location.X < ClientSize.Width - 20 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
                {
                    Cursor.Current = Cursors.SizeNS;
                }
                if (e.Location.X > ClientSize.Width - 20 && e.Location.X < ClientSize.Width + 5 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
                {
                    Cursor.Current = Cursors.SizeNWSE;
                }
                if (e.Location.X > -5 && e.Location.X < 20 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
                {
                    Cursor.Current = Cursors.SizeNESW;
                }
            }
        }

        /// <summary>
        /// Starts an edge resize when the press falls in one of the cursor zones, setting the one
        /// matching flag and clearing the other four.
        /// </summary>
        void IllustrationFrm_MouseDown(object sender, MouseEventArgs e)
        {
            // Uses screen coordinates so the start point compares directly with the hook's e.X and
            // e.Y.
            mouseScreenPositionBtnDown = Control.MousePosition;
            clientSizeBtnDown = Size;
            if (e.Location.X > -5 && e.Location.X < 20 && e.Location.Y > 20 && e.Location.Y < ClientSize.Height - 20)
            {
                resizing = true;
                leftBorder = true;
                rightBorder = false;
                bottomBorder = false;
                leftBottomBorder = false;
                rightBottomBorder = false;
            }
            if (e.Location.X > ClientSize.Width - 20 && e.Location.X < ClientSize.Width + 5 && e.Location.Y > 20 && e.Location.Y < ClientSize.Height - 20)
            {
                resizing = true;
                leftBorder = false;
                rightBorder = true;
                bottomBorder = false;
                leftBottomBorder = false;
                rightBottomBorder = false;
            }
            if (e.Location.X > 20 && e.Location.X < ClientSize.Width - 20 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
            {
                resizing = true;
                leftBorder = false;
                rightBorder = false;
                bottomBorder = true;
                leftBottomBorder = false;
                rightBottomBorder = false;
            }
            if (e.Location.X > ClientSize.Width - 20 && e.Location.X < ClientSize.Width + 5 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
            {
                resizing = true;
                leftBorder = false;
                rightBorder = false;
                bottomBorder = false;
                leftBottomBorder = false;
                rightBottomBorder = true;
            }
            if (e.Location.X > -5 && e.Location.X < 20 && e.Location.Y > ClientSize.Height - 20 && e.Location.Y < ClientSize.Height + 5)
            {
                resizing = true;
                leftBorder = false;
                rightBorder = false;
                bottomBorder = false;
                leftBottomBorder = true;
                rightBottomBorder = false;
            }
        }

        /// <summary>
        /// Ends any edge resize; the form receives this because it captured the mouse at MouseDown.
        /// </summary>
        void IllustrationFrm_MouseUp(object sender, MouseEventArgs e)
        {
            resizing = false;
            leftBorder = false;
            rightBorder = false;
            bottomBorder = false;
            leftBottomBorder = false;
            rightBottomBorder = false;
        }

        /// <summary>
        /// Resizes the window by resizeAmount pixels and keeps the picture's aspect ratio. The
        /// amount goes on the height for landscape or square pictures and on the width for portrait
        /// ones. Growth is refused once the window is wider or taller than the working area, but
        /// shrinking is always allowed. For a 600×400 picture and an amount of 10, the height
        /// becomes 410, the width 615, and the client size 645 × (410 + heightAdd + 30).
        /// </summary>
        private void ProportionalResize(bool location, int resizeAmount)
        {
            if (displayedImage != null)
            {
                if (!(resizeAmount >= 0 && (Size.Width > Screen.PrimaryScreen.WorkingArea.Width || Size.Height > Screen.PrimaryScreen.WorkingArea.Height)))
                {                  
                    double imageRatio = (double)pictureBox.Image.Width / ((double)pictureBox.Image.Height + MbeSettings.ImageWhiteStripe);
                    int right = Bounds.Right;
                    int top = Bounds.Top;
                    int newHeight = pictureBox.Image.Height + MbeSettings.ImageWhiteStripe;
                    int newWidth = pictureBox.Image.Width;
                    if (imageRatio >= 1)
                    {
                        newHeight = newHeight + resizeAmount;
                        newWidth = (int)(newHeight * imageRatio);
                    }
                    else
                    {
                        newWidth = newWidth + resizeAmount;
                        newHeight = (int)(newWidth / imageRatio);
                    }
                    ClientSize = new Size(newWidth + BorderWidth * 2, newHeight + heightAdd + BorderWidth * 2);
                    // When location is true, the window is moved so its right edge stays where it
                    // was and it grows or shrinks toward the left.
                    if (location)
                    {
                        Location = new Point(right - Bounds.Width, top);
                    }

                    Refresh();
                    previouseWindowsSize = ClientSize;
                }
            }
        }        
        
        /// <summary>
        /// Handles every mouse movement on screen through the hook, so the resize keeps tracking
        /// even when the cursor leaves the form. Drags on the right and bottom edges grow the
        /// window in the positive direction, the left edge grows it as the cursor moves left, and
        /// both corners follow vertical movement only.
        /// </summary>
        private void mouseHooK_MouseMove(object sender, MouseHookEventArgs e)
        {
            Point mouseScreenPosition = new Point(e.X, e.Y);
            if (resizing)
            {
                if (mouseScreenPositionBtnDown.X != mouseScreenPosition.X || mouseScreenPositionBtnDown.Y != mouseScreenPosition.Y)
                {
                    if (leftBorder)
                    {
                        if (mouseScreenPosition.X < mouseScreenPositionBtnDown.X)
                        {
                            ProportionalResize(true, mouseScreenPositionBtnDown.X - mouseScreenPosition.X);
                        }
                        else
                        {
                            ProportionalResize(true, mouseScreenPositionBtnDown.X - mouseScreenPosition.X);
                        }
                    }
                    if (rightBorder)
                    {
                        if (mouseScreenPosition.X > mouseScreenPositionBtnDown.X)
                        {
                            ProportionalResize(false, mouseScreenPosition.X - mouseScreenPositionBtnDown.X);
                        }
                        else
                        {
                            ProportionalResize(false, -(mouseScreenPositionBtnDown.X - mouseScreenPosition.X));
                        }
                    }
                    if (bottomBorder)
                    {
                        if (mouseScreenPosition.Y > mouseScreenPositionBtnDown.Y)
                        {
                            ProportionalResize(false, mouseScreenPosition.Y - mouseScreenPositionBtnDown.Y);
                        }
                        else
                        {
                            ProportionalResize(false, -(mouseScreenPositionBtnDown.Y - mouseScreenPosition.Y));
                        }
                    }
                    if (rightBottomBorder)
                    {
                        if (mouseScreenPosition.Y > mouseScreenPositionBtnDown.Y)
                        {
                            ProportionalResize(false, mouseScreenPosition.Y - mouseScreenPositionBtnDown.Y);
                        }
                        else
                        {
                            ProportionalResize(false, -(mouseScreenPositionBtnDown.Y - mouseScreenPosition.Y));
                        }
                    }
                    if (leftBottomBorder)
                    {
                        if (mouseScreenPosition.Y > mouseScreenPositionBtnDown.Y)
                        {
                            ProportionalResize(true, mouseScreenPosition.Y - mouseScreenPositionBtnDown.Y);
                        }
                        else
                        {
                            ProportionalResize(true, -(mouseScreenPositionBtnDown.Y - mouseScreenPosition.Y));
                        }
                    }
                }
            }
            // Saved on every event, so the next step's amount is just the movement since this
            // event, and ProportionalResize applies it to the size the picture already has.
            mouseScreenPositionBtnDown = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Shows the image data unscaled and fits the window to it; isOneToOne stops the resulting
        /// SizeChanged from scaling it back down.
        /// </summary>
        private void oneToOneToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                pictureBox.Image = displayedImage.ImageData;
                isOneToOne = true;
                WindowAccordingImageResize();
                fullscreenMode = false;
                fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
            }
        }

        /// <summary>
        /// Rescales the image to the default maximum bounds from the original data and fits the
        /// window to the result.
        /// </summary>
        private void intialSizeToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, DefaultMaxImageWidth, DefaultMaxImageHeight);
                WindowAccordingImageResize();
                fullscreenMode = false;
                fullScreenToolStripBtn.Image = global::RalsaVel.Properties.Resources.fullscreen;
            }
        }

        void leftCloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        void rightCloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape closes the window.
        /// </summary>
        void IllustrationFrm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Toggles between maximized and normal; SizeChanged then adjusts TopMost, the icons and
        /// the picture.
        /// </summary>
        void maximizeBtn_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// RotateFlip changes displayedImage.ImageData itself, so every later rescale and the 1:1
        /// view show it rotated; the picture is then redrawn at the current picture box size.
        /// </summary>
        void rotateToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                displayedImage.ImageData.RotateFlip(RotateFlipType.Rotate180FlipNone);
                pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, pictureBox.Size.Width, pictureBox.Size.Height);
            }
        }

        /// <summary>
        /// Mirrors the stored image data in place, so later views keep the flip, and redraws it at
        /// the current picture box size.
        /// </summary>
        void flipHorizontalToolStripBtn_Click(object sender, EventArgs e)
        {
            if (displayedImage != null)
            {
                displayedImage.ImageData.RotateFlip(RotateFlipType.RotateNoneFlipX);
                pictureBox.Image = ImageLoader.ResizeImageAccordingDemand(displayedImage.ImageData, pictureBox.Size.Width, pictureBox.Size.Height);
            }
        }
    }
}

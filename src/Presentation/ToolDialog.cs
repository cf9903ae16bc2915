namespace MultiBankExplorer.Presentation
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A small modal tool window of labelled fields with OK and Cancel, in the look of the tool windows;
    /// OK hands the fields to Accept, which closes the window when it returns true.
    /// </summary>
    internal abstract class ToolDialog : GraphicsForms
    {
        private int top = 44;

        protected ToolDialog(string title)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.ClientSize = new Size(320, 100);
            this.ColorTop = Color.FromArgb(3, 22, 40);
            this.ColorBottom = Color.FromArgb(160, 201, 224);
            this.ColorTitle = Color.White;
            this.ColorTitleTop = Color.FromArgb(213, 55, 6);
            this.ColorTitleBottom = Color.FromArgb(12, 32, 51);
            this.ColorGradientTitleUse = true;
            this.TitleGradientHeight = 36;
        }

        /// <summary>
        /// Adds a labelled field under the previous ones.
        /// </summary>
        protected T AddField<T>(string label, T field) where T : Control
        {
            Label fieldLabel = new Label();
            fieldLabel.Text = label;
            fieldLabel.ForeColor = Color.White;
            fieldLabel.BackColor = Color.Transparent;
            fieldLabel.SetBounds(12, top + 3, 90, 20);
            field.SetBounds(104, top, 204, 22);
            this.Controls.Add(fieldLabel);
            this.Controls.Add(field);
            top += 30;
            return field;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Button ok = new Button();
            ok.Text = "OK";
            ok.BackColor = SystemColors.Control;
            ok.SetBounds(152, top + 6, 75, 24);
            ok.Click += delegate
            {
                if (Accept())
                {
                    this.Close();
                }
            };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.BackColor = SystemColors.Control;
            cancel.SetBounds(233, top + 6, 75, 24);
            cancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(320, top + 40);
        }

        /// <summary>
        /// Does the dialog's work with the fields; false keeps the window open.
        /// </summary>
        protected abstract bool Accept();
    }
}

/*
 * Collects free text in a modal dialog: the caller shows the form, checks which button closed it,
 * then reads the multiline box through GetText.
 */
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SampleDocking
{
    /// <summary>
    /// buttonEnter closes the dialog with OK; buttonCanel and Esc close it with Cancel.
    /// </summary>
    public class AddTextForm : DotNetMagicForm
    {
        private IContainer components;
        private Button buttonEnter;
        private Button buttonCanel;
        private TextBox textBoxEditText;

        public AddTextForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the box text whichever button closed the dialog, so check DialogResult before
        /// using it.
        /// </summary>
        public string GetText()
        {
            return textBoxEditText.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; buttonEnter and buttonCanel need no Click handlers because their
        /// DialogResult values end the modal loop on their own.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddTextForm));
            this.buttonEnter = new Button();
            this.buttonCanel = new Button();
            this.textBoxEditText = new TextBox();
            this.SuspendLayout();
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonEnter.DialogResult = DialogResult.OK;
            this.buttonEnter.FlatStyle = FlatStyle.Popup;
            this.buttonEnter.ForeColor = Color.White;
            this.buttonEnter.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonEnter.Location = new Point(217, 194);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new Size(75, 23);
            this.buttonEnter.TabIndex = 0;
            this.buttonEnter.Text = "确认";
            this.buttonEnter.UseVisualStyleBackColor = false;
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCanel.DialogResult = DialogResult.Cancel;
            this.buttonCanel.FlatStyle = FlatStyle.Popup;
            this.buttonCanel.ForeColor = Color.White;
            this.buttonCanel.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCanel.Location = new Point(298, 194);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new Size(75, 23);
            this.buttonCanel.TabIndex = 1;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.UseVisualStyleBackColor = false;
            // 
            // textBoxEditText
            // 
            this.textBoxEditText.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxEditText.Location = new Point(24, 19);
            this.textBoxEditText.Multiline = true;
            this.textBoxEditText.Name = "textBoxEditText";
            this.textBoxEditText.Size = new Size(349, 155);
            this.textBoxEditText.TabIndex = 2;
            // 
            // AddTextForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new Size(399, 229);
            this.Controls.Add(this.textBoxEditText);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonEnter);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTextForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = ".";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A borderless window with no control box whose only content is a TreeControl docked to fill it.
 * The constructor only runs InitializeComponent, so the tree starts with no nodes.
 */
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;

namespace Wechat.WXForm
{
	public class CommonWordListForm : Form
	{
		/// <summary>
		/// Accepts drops and has no focus or selected node at start.
		/// </summary>
		TreeControl tc;
		private System.ComponentModel.IContainer components = null;

		public CommonWordListForm()
		{
			InitializeComponent();
		}

        public void search()
        {
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonWordListForm));
            this.tc = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.SuspendLayout();

            // tc
            this.tc.AllowDrop = true;
            this.tc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.tc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc.FocusNode = null;
            this.tc.HotBackColor = System.Drawing.Color.Empty;
            this.tc.HotForeColor = System.Drawing.Color.Empty;
            this.tc.Location = new System.Drawing.Point(0, 0);
            this.tc.Name = "tc";
            this.tc.SelectedNode = null;
            this.tc.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tc.Size = new System.Drawing.Size(558, 333);
            this.tc.TabIndex = 2;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.ClientSize = new System.Drawing.Size(558, 333);
            this.ControlBox = false;
            this.Controls.Add(this.tc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CommonWordListForm";
            this.Tag = "6";
            this.Text = "CityInfo List";
            this.ResumeLayout(false);
		}
		#endregion
	}
}

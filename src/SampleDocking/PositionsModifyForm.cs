/*
 * Shows a small dialog for editing one position text. An optional constructor argument pre-fills
 * the box, and the accepted text is left in str for the caller to read after the form closes. str
 * is reset to empty on load and on cancel, and OK only accepts non-blank input.
 */
using System;
using System.Windows.Forms;

using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.bean;


namespace SampleDocking
{
    /// <summary>
    /// 仓位管理
    /// </summary>
    public partial class PositionsModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        public PositionsModifyForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 设置当前值
        /// </summary>
        /// <param name="positions"></param>
        public PositionsModifyForm(String positions)
        {
            InitializeComponent();
            set(positions);
        }
        /// <summary>
        /// 专用函数
        /// </summary>
        /// <param name="positions"></param>
        private void set(String positions)
        {
            // Blank input keeps mPositions at its initial "", so the box starts empty. Otherwise
            // the value is both stored and shown.
            if (positions == null || positions.Trim().Equals(""))
            { this.textBoxPOSITION.Text = mPositions; }
            else
            {
                mPositions = positions;
                this.textBoxPOSITION.Text = mPositions;
            }
        }
        /// <summary>
        /// 仓位情况
        /// </summary>
        private string mPositions = "";
        private string mstr = "";
        /// <summary>
        /// 输出值
        /// </summary>
        public String str
        {
            set
            {
                mstr = value;
            }
            get
            {
                return mstr;
            }
        }
        private void PositionsModifyForm_Load(object sender, EventArgs e)
        {
            // Clearing on load means any value assigned through str before the form is shown is
            // discarded.
            mstr = "";
        }

        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            mstr = "";
            this.Close();
        }

        private void buttonSURE_Click(object sender, EventArgs e)
        {
            // Whitespace-only text shows a warning, and the dialog stays open.
            if (this.textBoxPOSITION.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("请输入仓位情况", "提醒窗口");
            }
            else
            {
                try
                {
                    // The text is stored untrimmed, so " A1 " stays " A1 ".
                    mstr = this.textBoxPOSITION.Text.ToString();
                }
                catch (Exception)
                { }

                this.Close();
            }
        }

    }
}

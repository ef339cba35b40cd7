/*
 * A fixed-size modal dialog that shows a message on one or two label lines, with OK/Cancel, Yes/No
 * or a single OK button. Each constructor builds the controls first, then stores its arguments and
 * calls init, which copies them onto the controls. The field defaults apply to any argument not
 * given.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using System.Drawing;

namespace com.solvetec.crm.form
{
    public partial class CrmMessageBoxForm : DotNetMagicForm
    {
        private string caption = "您确认吗？";
        private string text = "提醒窗口";
        private MessageBoxButtons buttons = MessageBoxButtons.OK;

        public CrmMessageBoxForm()
        {
            InitializeComponent();
            init();
        }

        public CrmMessageBoxForm(string text, string caption)
        {
            InitializeComponent();
            this.text = text;
            this.caption = caption;
            init();
        }

        public CrmMessageBoxForm(string text, string caption, MessageBoxButtons buttons)
        {
            InitializeComponent();
            this.text = text;
            this.caption = caption;
            this.buttons = buttons;
            init();
        }

        private void init()
        {
            this.Text = caption;
            // Text over 20 characters is split: the first 20 go on labelText and the rest, however
            // long, on the second label, which is otherwise hidden. For example, a 25-character
            // text shows 20 characters, then 5.
            if (text.Length > 20)
            {
                labelText.Text = text.Substring(0, 20);
                labelText2.Text = text.Substring(20);
                labelText2.Visible = true;
            }
            else
            {
                labelText.Text = text;
            }
            // YesNo relabels and re-maps the existing buttons so ShowDialog returns Yes or No. OK
            // hides Cancel and moves OK to the middle.
            if (buttons == MessageBoxButtons.YesNo)
            {
                buttonOK.Text = "是(&Yes)";
                buttonOK.DialogResult = DialogResult.Yes;

                buttonCanel.Text = "否(&No)";
                buttonCanel.DialogResult = DialogResult.No;
            }
            else if (buttons == MessageBoxButtons.OK)
            {
                buttonCanel.Visible = false;
                buttonOK.Location = new Point(117, 75);
            }
            Refresh();
        }

        /// <summary>
        /// Each button's DialogResult already sets the form's result, so closing is all that is
        /// left.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

// Stand-in for Crownwood.DotNetMagic.Controls: a tab page that hosts one control, and a tab control
// that shows such pages, built on WinForms.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Collections;

namespace Crownwood.DotNetMagic.Controls
{
    public class TabPage : Panel
    {
        public TabPage(string title, Control control)
        {
            Title = title;
            Control = control;
            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.Visible = true;
        }

        public string Title { get; set; }

        public Control Control { get; private set; }

        /// <summary>A page added to a TabbedGroups leaf with Selected set becomes its active page.</summary>
        public bool Selected { get; set; }
    }
}

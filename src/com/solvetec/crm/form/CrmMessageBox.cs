using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Collections;
using MySql.Data.MySqlClient;
using com.solvetec.crm.util;

namespace com.solvetec.crm.form
{
    public class CrmMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {

            CrmMessageBoxForm aboutForm = new CrmMessageBoxForm(text, caption);

            return aboutForm.ShowDialog();
        }

        /// <summary>
        /// Only YesNo and OK change the form's buttons; any other value keeps OK and Cancel.
        /// </summary>
        public static DialogResult Show(string text, string caption ,MessageBoxButtons buttons)
        {
            CrmMessageBoxForm aboutForm = new CrmMessageBoxForm(text, caption, buttons);

            return aboutForm.ShowDialog();
        }

    }
}

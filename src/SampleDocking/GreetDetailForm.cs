using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 常用语详情：类型、归属目录和名称（目录）或内容（文本），只读
    /// </summary>
    public partial class GreetDetailForm : DotNetMagicForm
    {
        private int id;

        public GreetDetailForm(int id)
        {
            this.id = id;
            InitializeComponent();
            read(id);
        }

        private void read(int id)
        {
            GreetDB db = new GreetDB();
            GreetInfo info = new GreetInfo();
            db.get(id, info);
            labelTypeValue.Text = info.type == 0 ? "目录" : "文本";
            labelParentValue.Text = db.getNameById(info.parentid);
            if (info.type == 0)
            {
                labelContent.Text = "目录名称：";
                textBoxContent.Text = info.name;
            }
            else
            {
                labelContent.Text = "文本内容：";
                textBoxContent.Text = info.content;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

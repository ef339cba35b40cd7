using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 查看一条话术的适合场合和回复内容（只读）
    /// </summary>
    public partial class TelephoneKnowledgeDetailForm : DotNetMagicForm
    {
        public TelephoneKnowledgeDetailForm()
        {
            InitializeComponent();
        }

        public TelephoneKnowledgeDetailForm(int know_id)
        {
            InitializeComponent();
            TelephoneKnowledgeInfo info = new TelephoneKnowledgeInfo();
            TelephoneKnowledgeDB db = new TelephoneKnowledgeDB();
            db.get(know_id, info);
            textBoxTitle.Text = info.title;
            richTextBoxAnswer.Text = info.answer;
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 新建/修改过滤词规则：过滤词为正则表达式，白名单词以逗号分隔。保存成功时DialogResult为OK
    /// </summary>
    public partial class StopWordModifyForm : DotNetMagicForm
    {
        private int word_id;
        private StopWordDB db = new StopWordDB();
        private StopWordInfo info = new StopWordInfo();

        public StopWordModifyForm()
        {
            InitializeComponent();
            init();
        }

        public StopWordModifyForm(int word_id)
        {
            InitializeComponent();
            init();
            this.word_id = word_id;
            if (db.get(word_id, info))
            {
                textBoxTitle.Text = info.title;
                textBoxBackWord.Text = info.back_word;
                textBoxWhiteWord.Text = info.white_word_list;
                textBoxAlertText.Text = info.alert_text;
                textBoxSortIndex.Text = "" + info.sort_index;
                comboBoxSplitGroup.SelectedValue = info.split_group;
                comboBoxMethod.SelectedValue = info.filt_process_method;
            }
        }

        private void init()
        {
            List<AttributeInfo> group_list = new List<AttributeInfo>();
            string[] groups = { "不使用", "手机短信", "录音", "站内短信", "微信消息" };
            for (int i = 0; i < groups.Length; i++)
            {
                AttributeInfo a = new AttributeInfo();
                a.val = i;
                a.name = groups[i];
                group_list.Add(a);
            }
            comboBoxSplitGroup.DataSource = group_list;
            comboBoxSplitGroup.DisplayMember = "name";
            comboBoxSplitGroup.ValueMember = "val";

            List<AttributeInfo> method_list = new List<AttributeInfo>();
            string[] methods = { "不处理,仅标记", "发站内信息给指定人", "发站内信息给本人" };
            for (int i = 0; i < methods.Length; i++)
            {
                AttributeInfo a = new AttributeInfo();
                a.val = i;
                a.name = methods[i];
                method_list.Add(a);
            }
            comboBoxMethod.DataSource = method_list;
            comboBoxMethod.DisplayMember = "name";
            comboBoxMethod.ValueMember = "val";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (textBoxTitle.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("请输入规则描述", "提醒窗口");
                return;
            }
            if (textBoxBackWord.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("请输入过滤词", "提醒窗口");
                return;
            }
            try
            {
                new Regex(textBoxBackWord.Text.Trim());
            }
            catch (ArgumentException)
            {
                CrmMessageBox.Show("过滤词不是有效的正则表达式", "提醒窗口");
                return;
            }
            int sort_index = 0;
            if (!textBoxSortIndex.Text.Trim().Equals("") && !int.TryParse(textBoxSortIndex.Text.Trim(), out sort_index))
            {
                CrmMessageBox.Show("排序必须是数字", "提醒窗口");
                return;
            }
            info.title = textBoxTitle.Text.Trim();
            info.back_word = textBoxBackWord.Text.Trim();
            info.white_word_list = textBoxWhiteWord.Text.Trim();
            info.alert_text = textBoxAlertText.Text.Trim();
            info.sort_index = sort_index;
            info.split_group = Convert.ToInt32(comboBoxSplitGroup.SelectedValue);
            info.filt_process_method = Convert.ToInt32(comboBoxMethod.SelectedValue);
            if (word_id > 0)
            {
                info.word_id = word_id;
                db.update(info);
            }
            else
            {
                word_id = db.add(info);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 登录窗口：检查用户名和密码，登录成功后准备运行环境
    /// </summary>
    public partial class LoginForm : DotNetMagicForm
    {
        private ClientConfig config = new ClientConfig();

        public LoginForm()
        {
            InitializeComponent();
            textBoxUser.Text = config.user;
            if (textBoxUser.Text.Length > 0)
                this.ActiveControl = textBoxPassword;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            string user_name = textBoxUser.Text.Trim();
            string password = textBoxPassword.Text;
            if (user_name.Length == 0)
            {
                CrmMessageBox.Show("请输入用户名！", "登录");
                return;
            }
            if (password.Length == 0)
            {
                CrmMessageBox.Show("请输入密码！", "登录");
                return;
            }
            string host = config.host.Length > 0 ? config.host : "localhost";
            InitServlet.setPool("server=" + host + ";database=crmdb;uid=root;password=;charset=utf8;port=3306");

            UserInfoDB user_db = new UserInfoDB();
            UserInfoInfo user = new UserInfoInfo();
            int ret = -1;
            try
            {
                ret = user_db.login(user_name, Tools.GetMD5Hash(password), user);
            }
            catch (Exception ex)
            {
                CrmMessageBox.Show("连接数据库失败：" + ex.Message, "登录");
                return;
            }
            if (ret != 0)
            {
                CrmMessageBox.Show("用户名或密码错误！", "登录");
                textBoxPassword.Text = "";
                return;
            }

            RunContext context = RunContext.getInstance();
            context.user = user;
            context.localhost = NetTools.GetIP(host);
            context.CurrentDirectory = LoginServlet.getInstance().CurrentDirectory;
            user_db.updateLastLogin(user.user_id, context.localhost);

            new SystemSettingDB().loadConfig();
            CommonDataCache cache = CommonDataCache.getInstance();
            UserGroupInfo group = new UserGroupInfo();
            cache.getGroupInfo(user.group_id, group);
            context.group = group;
            UserRoleInfo role = new UserRoleInfo();
            cache.getRoleInfo(user.role_id, role);
            context.role = role;
            context.has_list_view_telephone_priv = context.is_manager;
            context.has_view_telephone_priv = context.is_manager;
            context.has_view_addr_priv = context.is_manager;
            context.has_view_3_months_ago_telephone_priv = context.is_manager;
            cache.initGroupList();

            UserLogInfo log = new UserLogInfo();
            log.operators = "登录";
            log.describe = "登录成功";
            log.username = user.user_name;
            log.ip = context.localhost;
            new UserLogDB().add(log);

            config.user = user_name;
            config.writeConfig();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.form;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using SampleDocking;

namespace Crm.Tests
{
    /// <summary>Tests that share the database and the program's singletons run one at a time.</summary>
    [Xunit.CollectionDefinition("program", DisableParallelization = true)]
    public class ProgramCollection
    {
    }

    public static class Session
    {
        public static readonly string Root = findRoot();
        private static readonly List<string> thread_faults = new List<string>();

        /// <summary>
        /// Records every exception that ends a thread of the program, where the program itself would end. The
        /// faulting thread is then parked, so that the run goes on and the test that checks next fails. (Mono raises
        /// the event only without legacyUnhandledExceptionPolicy, which vstest's .NET Framework host sets: test.sh
        /// runs the xunit console runner.)
        /// </summary>
        static Session()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                lock (thread_faults)
                    thread_faults.Add(e.ExceptionObject.ToString());
                System.Threading.Thread.CurrentThread.IsBackground = true;
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            };
        }

        /// <summary>Fails when a thread of the program ended with an exception since the last check.</summary>
        public static void AssertNoThreadFault()
        {
            string faults;
            lock (thread_faults)
            {
                faults = string.Join("\n", thread_faults);
                thread_faults.Clear();
            }
            Xunit.Assert.True(faults.Length == 0, "a thread of the program ended with an exception (the program would end):\n" + faults);
        }

        private static string findRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Crm.csproj")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>Logs in through the login form as the program does; returns the refusal text, or null.</summary>
        public static string Login(string user, string password)
        {
            AssertNoThreadFault();
            setStatic(typeof(RunContext), "instance", null);
            setStatic(typeof(CommonDataCache), "inst", null);
            if (LoginServlet.getInstance().CurrentDirectory == null)
                LoginServlet.getInstance().CurrentDirectory = Path.GetTempPath().TrimEnd('/');
            LoginForm form = new LoginForm();
            form.Controls.Find("textBoxUser", true)[0].Text = user;
            form.Controls.Find("textBoxPassword", true)[0].Text = password;
            Button login = (Button)form.Controls.Find("buttonLogin", true)[0];
            form.Show();
            string text = Ui.Answer(() => login.PerformClick(), DialogResult.OK);
            bool ok = form.DialogResult == DialogResult.OK;
            form.Dispose();
            return ok ? null : (text ?? "");
        }

        private static void setStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection("server=localhost;database=crmdb;uid=root;password=;charset=utf8"))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>Starts a stand-in from stubs/ under mono and returns the process with its output redirected.</summary>
        public static Process StartStub(string name, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(Root, "stubs", name, "bin/Debug/net48", name + ".exe") + " " + args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Runs an action that may open CrmMessageBox dialogs; each one is answered with the given
        /// button. Returns the text of the last box shown, or null when none was shown.
        /// </summary>
        public static string Answer(Action action, DialogResult answer)
        {
            string shown = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    CrmMessageBoxForm box = open as CrmMessageBoxForm;
                    if (box == null || !box.Visible)
                        continue;
                    shown = box.Controls.Find("labelText", true)[0].Text + (box.Controls.Find("labelText2", true)[0].Visible ? box.Controls.Find("labelText2", true)[0].Text : "");
                    box.DialogResult = answer;
                    break;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }
    }
}

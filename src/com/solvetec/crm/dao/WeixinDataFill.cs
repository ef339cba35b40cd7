using System;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 把一行的各列按名字填入bean的同名属性（微信数据列表用）；日期列取"yyyy-MM-dd HH:mm:ss"文本，NULL为""或0
    /// </summary>
    internal static class WeixinDataFill
    {
        public static void fill(MySqlDataReader reader, object info)
        {
            Type t = info.GetType();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo p = t.GetProperty(reader.GetName(i));
                if (p == null || !p.CanWrite)
                    continue;
                object o = reader.GetValue(i);
                try
                {
                    if (p.PropertyType == typeof(string))
                    {
                        if (o is DBNull)
                            p.SetValue(info, "", null);
                        else if (o is DateTime)
                            p.SetValue(info, ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss"), null);
                        else
                            p.SetValue(info, o.ToString(), null);
                    }
                    else if (p.PropertyType == typeof(int))
                        p.SetValue(info, (o is DBNull) ? 0 : Convert.ToInt32(o), null);
                    else if (p.PropertyType == typeof(decimal))
                        p.SetValue(info, (o is DBNull) ? 0m : Convert.ToDecimal(o), null);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 连接到手机助手的员工手机表usb_device（手机助手写入）
    /// </summary>
    public class UsbDeviceDB
    {
        private static String table_ = Tools.getConfusionTableName("usb_device");

        public UsbDeviceDB() { }

        /// <summary>
        /// 按设备号读取，找到返回0；没有时info不变（nvc_link_status为0，即不在线）
        /// </summary>
        public int get(string device_id, UsbDeviceInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            if (Tools.isNull(device_id))
                return ret;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT device_id,device_ip,nvc_link_status,mobile,DATE_FORMAT(update_time,'%Y-%m-%d %H:%i:%s') AS update_time FROM " + table_ + " WHERE device_id=@device_id", conn);
                myCommand.Parameters.AddWithValue("@device_id", device_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.device_id = myDataReader["device_id"].ToString();
                    info.device_ip = myDataReader["device_ip"].ToString();
                    info.nvc_link_status = Convert.ToInt32(myDataReader["nvc_link_status"].ToString());
                    info.mobile = myDataReader["mobile"].ToString();
                    info.update_time = myDataReader["update_time"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UsbDeviceDB.get", ex);
            }
            finally
            {
                if (myDataReader != null)
                {
                    try
                    {
                        myDataReader.Close();
                    }
                    catch (System.Exception ex)
                    {
                    }
                    myDataReader = null;
                }

                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return ret;
        }

        /// <summary>
        /// 删除设备记录(手机助手重新连接时再写入)，成功返回0
        /// </summary>
        public int delete(String device_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE device_id=@device_id", conn);
                cmd.Parameters.AddWithValue("@device_id", device_id);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UsbDeviceDB.delete", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using com.solvetec.crm.bean;
using System.IO;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Reads and marks chat messages stored in the local SQLite file media\x.db.
    /// </summary>
    public class WeixinMessageRead
    {
        /// <summary>
        /// The path is built from the working directory when the class loads, so a later change of
        /// directory has no effect.
        /// </summary>
        private static string db_path=Directory.GetCurrentDirectory()+"\\media\\x.db";
        private bool fExistDb = true;

        public  WeixinMessageRead()
        {
            // A missing file is logged once; delete and getIdList then return -1 without opening
            // it.
            if (!System.IO.File.Exists(db_path))
            {
                logutils.AppLog.log("x.db 不存在");
                fExistDb = false;
            }
        }

        public SQLiteConnection getSqlLiteConnection()
        {
            // New=False opens an existing file and does not create one; the caller must close the
            // connection it gets.
            SQLiteConnection cnn = new SQLiteConnection("Data Source=" + db_path + ";Version=3;New=False;Compress=True;");
            cnn.Open();
            return cnn;
        }

        /// <summary>
        /// Does not remove the row; it sets IS_UPDATED to 1 so the row drops out of getIdList.
        /// Returns 0 on success.
        /// </summary>
        public int delete(int id)
        {
            if (!fExistDb)
            {
                return -1;
            }
            int ret = DBError.UNKNOW_ERROR;
            SQLiteConnection cnn = null;
            try
            {
                cnn = getSqlLiteConnection();
                string sql = "update WEIXIN_MESSAGE set IS_UPDATED=1 where ID=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, cnn);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
                ret = 0;
            }
            catch (Exception e)
            {
                logutils.AppLog.log(e.Message, e);
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
                try
                {
                    // cnn stays null when opening failed; the resulting exception is caught and
                    // logged here.
                    cnn.Close();
                }
                catch (Exception e)
                {
                    logutils.AppLog.log(e.Message, e);
                }
            }
            return ret;
        }
        /// <summary>
        /// Appends ids of rows not yet marked, lowest first; returns 0 on success and -3 on a
        /// database error.
        /// </summary>
        public  int getIdList(List<int> list)
        {
            if (!fExistDb)
            {
                return -1;
            }
            int ret = -1;
            SQLiteConnection cnn = null;
            SQLiteDataReader reader = null;
            try
            {
                cnn = getSqlLiteConnection();
                string sql = "SELECT ID FROM WEIXIN_MESSAGE where IS_UPDATED=0 order by ID ASC";
                SQLiteCommand mycmd = new SQLiteCommand(sql, cnn);
                reader = mycmd.ExecuteReader();
                while (reader.Read())
                {
                    int id = Convert.ToInt32(reader["ID"].ToString());
                    list.Add(id);
                }
                ret = 0;
            }
            catch (Exception)
            {
                ret = -3;
            }
            finally
            {
                if (reader != null)
                {
                    try
                    {
                        reader.Close();
                    }
                    catch (Exception)
                    {
                    }
                    reader = null;
                }
                try
                {
                    cnn.Close();
                }
                catch (Exception)
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills info from the row with this id. Returns 0 even when no row matches, leaving info
        /// unchanged, and -3 on any error, including a read failure.
        /// </summary>
        public  int get(int id,WeixinMessageInfo info)
        {
            int ret = -1;
            SQLiteConnection cnn=null;
            SQLiteDataReader reader=null;
            try
            {
                cnn=getSqlLiteConnection();

                string sql = "SELECT * FROM WEIXIN_MESSAGE where ID= @id";
                SQLiteCommand mycmd = new SQLiteCommand(sql, cnn);
                mycmd.Parameters.AddWithValue("@id", id);
                reader = mycmd.ExecuteReader();
                // Every numeric column is converted through its string form, so a NULL value
                // throws and gives -3.
                if (reader.Read())
                {
                    info.id = Convert.ToInt32(reader["ID"].ToString());
                    info.msg_id = reader["MSG_ID"].ToString();
                    info.from_username = reader["FROM_USERNAME"].ToString();
                    info.to_username = reader["TO_USERNAME"].ToString();
                    info.msg_type = Convert.ToInt32(reader["MSG_TYPE"].ToString());
                    info.content = reader["CONTENT"].ToString();
                    info.status = Convert.ToInt32(reader["STATUS"].ToString());
                    info.img_status = Convert.ToInt32(reader["IMG_STATUS"].ToString());
                    // The creation time is stored in info as "yyyy-MM-dd HH:mm:ss".
                    info.create_time = Convert.ToDateTime(reader["CREATE_TIME"]).ToString("yyyy-MM-dd HH:mm:ss");
                    info.voice_length = Convert.ToInt32(reader["VOICE_LENGTH"].ToString());
                    info.play_length = Convert.ToInt32(reader["PLAY_LENGTH"].ToString());
                    info.file_name = reader["FILE_NAME"].ToString();
                    info.file_size = Convert.ToInt32(reader["FILE_SIZE"].ToString());
                    info.media_id = reader["MEDIA_ID"].ToString();
                    info.url = reader["URL"].ToString();
                    info.app_msg_type = Convert.ToInt32(reader["APP_MSG_TYPE"].ToString());
                    info.status_notify_code = Convert.ToInt32(reader["STATUS_NOTIFY_CODE"].ToString());
                    info.status_notify_username = reader["STATUS_NOTIFY_USERNAME"].ToString();
                    info.user_id = Convert.ToInt32(reader["USER_ID"].ToString());
                    info.group_id = Convert.ToInt32(reader["GROUP_ID"].ToString());
                    info.uin = reader["UIN"].ToString();
                    info.rcontact_id = Convert.ToInt32(reader["RCONTACT_ID"].ToString());

                    info.from_group_member_show_name = reader["FROM_GROUP_MEMBER_SHOW_NAME"].ToString();
                    info.directs = Convert.ToInt32(reader["DIRECTS"].ToString());
                    info.from_group_member_uin = reader["FROM_GROUP_MEMBER_UIN"].ToString();
                    info.img_height = Convert.ToInt32(reader["IMG_HEIGHT"].ToString());
                    info.img_width = Convert.ToInt32(reader["IMG_WIDTH"].ToString());
                }
                
                
                ret = 0;
            }
            catch (Exception)
            {
                ret = -3;
            }
            finally
            {
                if (reader!=null)
                {
                    try
                    {
                        reader.Close();
                    }
                    catch (Exception)
                    {
                    }
                    reader = null;
                }
                try
                {
                    cnn.Close();
                }
                catch (Exception)
                {
                }

            }
            return ret;

        }

        

    }
}

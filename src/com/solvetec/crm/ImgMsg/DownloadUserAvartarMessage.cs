using System;
using com.solvetec.crm.objs;
using com.solvetec.crm.threads;
using com.solvetec.crm.utils;

namespace com.solvetec.crm.ImgMsg
{
    /// <summary>
    /// Queued job that fetches a contact's avatar (groups by their head image) into its header file
    /// and sets the contact's Icon.
    /// </summary>
    public class DownloadUserAvartarMessage : IThreadMessage
    {
        private WXUser mUser;

        public DownloadUserAvartarMessage(WXUser u)
        {
            mUser = u;
        }

        public void run()
        {
            if (mUser == null || mUser.wxService == null || mUser.UserName == null || mUser.UserName.Length == 0)
            {
                return;
            }
            String fileName = WXMediaUtil.loadHeaderImage(mUser, mUser.wxService.me);
            if (fileName.Length > 0 && System.IO.File.Exists(fileName))
            {
                mUser.headerImageFileName = fileName;
                return;
            }
            byte[] data = null;
            if (mUser.UserName.StartsWith("@@"))
            {
                data = mUser.wxService.GetHeadImg(mUser.UserName);
            }
            else
            {
                data = mUser.wxService.GetIcon(mUser.UserName);
            }
            if (data == null)
            {
                return;
            }
            System.Drawing.Image img = WXMediaUtil.fromBytes(data, fileName.Length > 0 ? fileName : null);
            if (img == null)
            {
                return;
            }
            if (fileName.Length > 0)
            {
                mUser.headerImageFileName = fileName;
            }
            mUser.Icon = img;
        }

        public void clean()
        {
            mUser = null;
        }
    }
}

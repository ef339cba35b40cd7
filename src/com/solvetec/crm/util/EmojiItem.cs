/*
 * Holds one emoticon's key, label, image path and image, loading the image in the main
 * constructor. The parameterless constructor leaves all four fields null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace com.solvetec.crm.util
{
    /**
     *  表情大全*/
    public class EmojiItem
    {
        public String mKey = null;
        public String mTips = null;
        public String mPath = null;
        public Image mImg = null;

        public EmojiItem(String strKey,String strTips,String strFilePath)
        {
            mKey = strKey;
            mTips = strTips;
            mPath = strFilePath;
            // Image.FromFile throws if the file is missing or not a valid image, and it keeps the
            // file open for as long as the Image lives.
            mImg = System.Drawing.Image.FromFile(strFilePath);
        }

        public EmojiItem()
        {

        }

        public Image img
        {
            get { return mImg; }
        }

        public String key
        {
            get { return mKey; }
        }

        public String tips
        {
            get { return mTips; }
        }

        public String path
        {
            get { return mPath; }
        }

    }
}

namespace com.solvetec.crm.Properties
{
    /// <summary>
    /// 程序图片资源（Resources.resx）。原图缺失，都指向res/blank.png空白占位图
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.solvetec.crm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap NewCall
        {
            get
            {
                object obj = ResourceManager.GetObject("NewCall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _16_paste
        {
            get
            {
                object obj = ResourceManager.GetObject("16_paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _96_share
        {
            get
            {
                object obj = ResourceManager.GetObject("96_share", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap arrow_left_16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("arrow_left_16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap arrow_right_16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("arrow_right_16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cancel_16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("cancel_16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ok_16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("ok_16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap telephone_busy_96
        {
            get
            {
                object obj = ResourceManager.GetObject("telephone_busy_96", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

/*
 * Plain data holder for a menu entry: an id, a name and a title, as public fields.
 */
using System;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 菜单信息
    /// </summary>
    public class MenuInfo
    {
        public int id;
        public String name;
        public String title;
    }
}

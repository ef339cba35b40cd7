/*
 * Mutable integer box, the int counterpart of CommonDouble: value() reads, value(int) overwrites,
 * and add, inc and dec change the held number in place so every holder of the same object sees it.
 */
namespace com.solvetec.crm.util
{
    /// <summary>
    /// 用来用特殊的SQL语句进行刷新时使用。
    /// ---此变量在控件、C#之间使用
    /// 如：
    ///     CloseWithReturn(COMMON_INT)-----控件设置
    ///     在后续C#代码刷新使用：
    ///         Refresh((int)下拉列表值，int idx2)
    ///     Refresh中判断：idx2，不同的值，刷新时执行的SQL语句不同。
    /// </summary>
    public class Commonint
    {
        private int val;

        public Commonint(int val)
        {
            this.val = val;
        }

        public Commonint()
        {
            this.val = 0;
        }

        public int value()
        {
            return this.val;
        }

        public void value(int val)
        {
            this.val = val;
        }

        public void add(int val)
        {
            this.val += val;
        }

        public void inc()
        {
            // There is no range check, so in the default unchecked context incrementing
            // int.MaxValue wraps to int.MinValue.
            this.val++;
        }

        public void dec()
        {
            this.val--;
        }
    }
}

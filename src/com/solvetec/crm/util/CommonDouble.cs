/*
 * Mutable holder for a double, passed by reference so a called method can set or add to a number
 * the caller reads back through value().
 */
namespace com.solvetec.crm.util
{
    public class CommonDouble
    {
        private double val;

        public CommonDouble(double val)
        {
            this.val = val;
        }

        public CommonDouble()
        {
            this.val = 0.0;
        }

        public double value()
        {
            return this.val;
        }

        public void value(double val)
        {
            this.val = val;
        }

        public void add(double val)
        {
            this.val += val;
        }
    }
}

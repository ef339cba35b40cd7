/*
 * Compares two objects by one named property for sorting, in ascending or descending order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace com.solvetec.crm.util
{
    public class ObjectPropertyCompare<T> : IComparer<T>
    {
        private PropertyDescriptor property;     //用于排序对象属性的特性的 System.ComponentModel.PropertyDescriptor。
        private ListSortDirection direction;     //要用于排序的值 System.ComponentModel.ListSortDirection。

        //对于给定的 SortDescription，初始化 SortComparer 对象的新实例

        public ObjectPropertyCompare(PropertyDescriptor property, ListSortDirection direction)
        {
            // Only the descriptor's Name is used later.
            this.property = property;
            this.direction = direction;
        }


        #region IComparer 成员

        public int Compare(T x, T y)
        {
            // Looks the property up by name on each object's runtime type; if that type has no
            // public property with that name, GetProperty returns null and the call throws.
            object propertyValueOfX = x.GetType().GetProperty(property.Name).GetValue(x, null);
            object propertyValueOfY = y.GetType().GetProperty(property.Name).GetValue(y, null);

            
            // A null sorts after any value and equals another null, and the direction below is
            // not applied to it.
            if (propertyValueOfX == null || propertyValueOfY == null)
            {
                if (propertyValueOfX == null && propertyValueOfY == null)
                    return 0;
                return propertyValueOfX == null ? 1 : -1;
            }

            int returnValue;
            // Uses the value's IComparable when it has one, then equality, and otherwise compares
            // the ToString texts; ints 3 and 5 give a negative result.
            if (propertyValueOfX is IComparable)
            {
                returnValue = ((IComparable)propertyValueOfX).CompareTo(propertyValueOfY);
            }
            else if (propertyValueOfX.Equals(propertyValueOfY))
            {
                returnValue = 0;
            }
            else
            {
                returnValue = propertyValueOfX.ToString().CompareTo(propertyValueOfY.ToString());
            }

            // Descending negates the result, so with 3 and 5 the 5 sorts first.
            if (direction == ListSortDirection.Ascending)
                return returnValue;
            else
                return returnValue * -1;
        }

        #endregion
    }
}

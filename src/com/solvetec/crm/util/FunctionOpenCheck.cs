/*
 * Reports whether a privilege id is open by looking it up in a fixed list of closed menu ids.
 */
namespace com.solvetec.crm.util
{
    public class FunctionOpenCheck
    {
        /// <summary>
        /// 功能权限不开放的菜单列表
        /// </summary>
        private static int[] no_open_function_list ={

                866,
                743,

                744,
                745,
                746,
                747,
                748,

                749,
                980,
                978,
                980,

                0  //endl
            };

        /// <summary>
        /// 检查功能是否开发
        /// </summary>
        /// <param name="privilege_id"></param>
        /// <returns></returns>
        public static bool function_is_open(int privilege_id)
        {
            bool is_open = true;

            // A linear scan that stops at the first match: 744 gives false, 100 gives true, and 0
            // also gives false because 0 is in the list.
            for (int i = 0; i < no_open_function_list.Length; i++)
            {
                if (privilege_id == no_open_function_list[i])
                {
                    is_open = false;
                    break;
                }
            }

            return is_open;
        }
    }
}

/*
 * Places logos and their captions on a fixed four-column grid, with cells 198 apart across and 60
 * apart down.
 */
using System.Drawing;

namespace com.solvetec.crm.util
{
    public class LogoCoordinate
    {
        int start_logo_x = 30;
        int start_logo_y = 120;

        int start_text_x = 96;
        int start_text_y = 137;

        int x_distance = 198;
        int y_distance = 60;

        public Point get_logo_coordinate(int index)
        {
            // Index 5 gives row 1, column 1: the logo goes at (228, 180) and the caption at (294,
            // 197).
            int row = index / 4;
            int col = index % 4;
            return new Point(start_logo_x + col * x_distance, start_logo_y + row * y_distance);
        }

        public Point get_text_coordinate(int index)
        {
            int row = index / 4;
            int col = index % 4;
            return new Point(start_text_x + col * x_distance, start_text_y + row * y_distance);
        }
    }
}

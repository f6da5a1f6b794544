/*
 * Fixed RGB colours in light and darker pairs per hue; ControlInflaters tints session rows with
 * the light green and light orange ones.
 */
using Android.Graphics;

namespace VeltaRa
{
    public static class Colours
    {
        public static Color ColorLightGreen = new Color(181, 230, 29);
        public static Color ColorGreen = new Color(34, 177, 76);

        public static Color ColorLightOrange = new Color(255, 201, 14);
        public static Color ColorOrange = new Color(255, 127, 39);

        public static Color ColorLightBlue = new Color(153, 217, 234);
        public static Color ColorBlue = new Color(0, 162, 232);
    }
}

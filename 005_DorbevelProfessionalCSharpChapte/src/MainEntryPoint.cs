/*
 * Derives a lower-right corner from an upper-left point and a size, and prints all three.
 */
using System;
using System.Drawing;

namespace Dorbevel.ProfessionalCSharp.Chapter19.PointsAndSizes
{
    class MainEntryPoint
    {
        static void Main(string[] args)
        {
            Point upperLeft = new Point(10, 10);
            Size s = new Size(50, 50);
            // Point plus Size shifts X by Width and Y by Height, so (10,10) plus (50,50) gives
            // (60,60).
            Point lowerRight = upperLeft + s;
            Console.WriteLine("左上点 = " + upperLeft);
            Console.WriteLine("右下点 = " + lowerRight);
            Console.WriteLine("サイズ = " + s);
        }
    }
}

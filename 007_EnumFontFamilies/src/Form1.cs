/*
 * Draws the name of each installed font family that has a regular style, in that face at 10
 * points, in a scrollable window. OnPaint stacks the names downward by each font's height, then
 * sets the scroll area to the drawn height.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Text;

namespace EnumFontFamilies
{
    public partial class Form1 : Form
    {
        static void Main() { Application.Run(new Form1()); }

        public Form1()
        {
            components = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScrollMinSize starts 500 pixels high; OnPaint sets its height to the drawn list.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            Size = new Size(300, 300);
            Text = "EnumFontFamilies";
            BackColor = Color.White;
            AutoScrollMinSize = new Size(200, 500);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = margin;
            Point pt;
            InstalledFontCollection FontList = 
                new InstalledFontCollection();

            // AutoScrollPosition is negative once scrolled, so this shift lets names be placed in
            // list coordinates.
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

            foreach(FontFamily ff in FontList.Families)
            {
                // Creating a Font with the default regular style would fail for families lacking
                // it.
                if(ff.IsStyleAvailable(FontStyle.Regular))
                {
                    Font font = new Font(ff.Name, 10);
                    pt = new Point(margin, y);

                    // pt already holds the old y, so each name draws at its own top.
                    y += font.Height;

                    e.Graphics.DrawString(ff.Name, font, Brushes.Black, pt);
                    font.Dispose();
                }
            }
            FontList.Dispose();
            // For example, a margin of 10 and 20 fonts of height 16 gives 10 + 320 + 10 = 340.
            AutoScrollMinSize = new Size(200, y + margin);
            base.OnPaint(e);
        }
    }
}

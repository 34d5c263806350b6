/*
 * Shows a white window that paints three text samples: one at a point, one wrapped inside a small
 * rectangle, and one in italic underlined type.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Text
{
	public class Form1 : Form
	{
		private System.ComponentModel.Container components;

		public Form1()
		{
			components = null;
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "Simple Text";
			this.BackColor = System.Drawing.Color.White;
			this.AutoScrollMinSize = new System.Drawing.Size(300, 300);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			Brush brushBlack = Brushes.Black;
			Brush brushBlue = Brushes.Blue;

			Font fontHaettenschweiler = new Font("Haettenschweiler",12); //your font may vary
			Font fontTimes = new Font("Times New Roman",10,FontStyle.Bold);
			Font fontCourier = new Font("Courier", 11,FontStyle.Italic | FontStyle.Underline);

			g.DrawString("This is a groovy string",
						 fontHaettenschweiler,brushBlack,10,10);
			// The 100 by 40 layout rectangle wraps this text at 100 pixels and clips any lines
			// past 40 pixels.
			g.DrawString("This is a groovy string with some very long text that will never fit in the box",fontTimes,brushBlue,new Rectangle(new Point(10,40),new Size(100,40)));
			g.DrawString("This is a groovy string",fontCourier,brushBlack,new Point(10,100));
			// Each paint creates new fonts, so they are disposed here. The stock brushes are
			// shared and are not disposed.
			fontHaettenschweiler.Dispose();
			fontTimes.Dispose();
			fontCourier.Dispose();

			base.OnPaint(e);
		}
		private static void Main() { Application.Run(new Form1()); }
	}
}

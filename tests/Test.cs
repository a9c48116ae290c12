/*
 * Builds the panel, drags once on the drawn cube, then checks the move count in the status bar and
 * one rendered pixel, returning the number of failed checks.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rubik {
	class Test : RubikPanel {
		static StatusBar bar = new StatusBar();

		Test() : base(bar) {}

		static int Main() {
			Test t = new Test();
			int failed = bar.Text == "Moves: 0" ? 0 : 1;
			// A drag down the top's middle column brings orange there.
			t.OnMouseDown(new MouseEventArgs(0, 0, 86, 56, 0));
			t.OnMouseMove(new MouseEventArgs(0, 0, 137, 86, 0));
			t.OnMouseUp(null);
			Bitmap b = new Bitmap(240, 272);
			t.DrawToBitmap(b, t.ClientRectangle);
			failed += bar.Text == "Moves: 1" && b.GetPixel(120, 76).ToArgb() == Color.Orange.ToArgb() ? 0 : 1;
			System.Console.WriteLine(2 - failed + " passed, " + failed + " failed");
			return failed;
		}
	}
}

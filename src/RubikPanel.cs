/*
 * Hosts a RubikCube in a fixed 240 by 272 control. Mouse down, move and up are passed to the cube,
 * and each move or release repaints it through an offscreen bitmap. A status bar shows the cube's
 * Moves count.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Rubik {
	public class RubikPanel : System.Windows.Forms.Control {
		private RubikCube cube;
		private Bitmap offBitmap;
		private Graphics offGraphics;
		private StatusBar statusBar;

		/// <summary>
		/// Returns a reference to the cube object.
		/// </summary>
		public RubikCube Cube {
			get {return cube;}
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public RubikPanel(StatusBar statusBar) {
			this.statusBar = statusBar;
			cube = new RubikCube();
			// The bitmap matches the control size set below, so one DrawImage call covers the
			// whole surface.
			offBitmap = new Bitmap(240, 272);
			offGraphics = Graphics.FromImage(offBitmap);
			this.Size = new Size(240, 272);
			UpdateStatusBar();
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			cube.MouseUp();
			Refresh();
			// The move count is only rewritten after a release that leaves NaturalState true.
			if (cube.NaturalState) {
				UpdateStatusBar();
			}
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			cube.MouseDown(e.X, e.Y);
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			cube.MouseMove(e.X, e.Y);
			Refresh();
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);
			offGraphics.Clear(Color.White);
			cube.Draw(offGraphics);
			e.Graphics.DrawImage(offBitmap, 0, 0);
		}

		/// <summary>
		/// The background erase is skipped because OnPaint covers every pixel itself, which avoids
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {}

		public void UpdateStatusBar() {
			statusBar.Text = "Moves: " + Cube.Moves;
		}

		static void Main() {
			Form form = new Form();
			StatusBar statusBar = new StatusBar();
			// 294 minus the panel's 272 leaves 22 pixels for the status bar.
			form.ClientSize = new Size(240, 294);
			form.Controls.Add(new RubikPanel(statusBar));
			form.Controls.Add(statusBar);
			Application.Run(form);
		}
	}
}

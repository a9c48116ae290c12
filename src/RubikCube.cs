/*
 * Holds 54 stickers as 3D points, draws those on the +x, +y and +z faces through fixed panel
 * transforms, and turns layers during a drag. MouseDown picks the face under the pointer, each
 * MouseMove rewinds the previous turn and applies a new one, and MouseUp counts a move if a turn
 * remains.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Rubik {
	public class RubikCube {
		/// <summary>
		/// Sticker k has color k / 9 and sits at 3 or -3 on its face axis, with -2, 0 or 2 on the
		/// other two.
		/// </summary>
		int[][] stickers = new int[54][];
		Brush[] brushes = {Brushes.Red, Brushes.Yellow, Brushes.Blue, Brushes.Orange, Brushes.White, Brushes.Green};
		// The faces +x, +y and +z, each mapping its next two axes onto the panel.
		Matrix[] faces = {new Matrix(0, -20, -17, 10, 171, 166), new Matrix(-17, 10, 17, 10, 120, 76),
			new Matrix(17, 10, 0, -20, 69, 166)};
		/// <summary>
		/// Width 0 keeps outlines one pixel wide under any transform scale.
		/// </summary>
		Pen pen = new Pen(Color.Black, 0);
		int moves, face = -1, axis, layer, quarters;
		PointF start;

		public RubikCube() {
			for (int k = 0; k < 54; k++) {
				int a = k / 9 % 3;
				int[] s = stickers[k] = new int[3];
				s[a] = k < 27 ? 3 : -3;
				s[(a + 1) % 3] = k % 3 * 2 - 2;
				s[(a + 2) % 3] = k / 3 % 3 * 2 - 2;
			}
		}

		public int Moves {
			get {return moves;}
		}

		public bool NaturalState {
			get {return quarters == 0;}
		}

		public void Draw(Graphics g) {
			for (int k = 0; k < 54; k++) {
				int[] s = stickers[k];
				int a = Array.IndexOf(s, 3);
				if (a >= 0) {
					Rectangle r = new Rectangle(s[(a + 1) % 3] - 1, s[(a + 2) % 3] - 1, 2, 2);
					g.Transform = faces[a];
					g.FillRectangle(brushes[k / 9], r);
					g.DrawRectangle(pen, r);
				}
			}
		}

		public void MouseDown(int x, int y) {
			for (face = 0; face < 3; face++) {
				start = Map(x, y);
				if (Math.Abs(start.X) < 3 && Math.Abs(start.Y) < 3) {
					return;
				}
			}
			face = -1;
		}

		public void MouseMove(int x, int y) {
			if (face < 0) {
				return;
			}
			PointF p = Map(x, y);
			float du = p.X - start.X, dv = p.Y - start.Y;
			bool alongU = Math.Abs(du) > Math.Abs(dv);
			// Masking with 3 wraps negatives: dv = 2 gives round(-0.67) = -1, so 3 quarters; turn
			// = 4 - quarters completes a full cycle, undoing the last turn.
			int n = (int)Math.Round((alongU ? du : -dv) / 3) & 3, turn = 4 - quarters;
			// Undo the last turn, then make this one.
			for (int t = 0; t < 2; t++) {
				int i = (axis + 1) % 3, j = (axis + 2) % 3;
				foreach (int[] s in stickers) {
					// s[axis] / 2 sends -3 and -2 to -1, and 2 and 3 to 1.
					for (int q = 0; q < turn && s[axis] / 2 == layer; q++) {
						int v = s[i];
						s[i] = -s[j];
						s[j] = v;
					}
				}
				axis = (face + (alongU ? 2 : 1)) % 3;
				layer = (int)Math.Round((alongU ? start.Y : start.X) / 2);
				turn = quarters = n;
			}
		}

		public void MouseUp() {
			if (quarters != 0) {
				moves++;
			}
			quarters = 0;
			face = -1;
		}

		PointF Map(int x, int y) {
			Matrix m = faces[face].Clone();
			m.Invert();
			PointF[] p = {new PointF(x, y)};
			m.TransformPoints(p);
			return p[0];
		}
	}
}

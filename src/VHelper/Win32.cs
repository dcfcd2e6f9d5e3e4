/*
 * Drags a borderless form with the mouse while the left button stays pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Auto_Golike.VHelper;

public static class Win32
{
	public static void ReleaseWindowCapture(MouseEventArgs e, Form form)
	{
		if (e.Button != MouseButtons.Left) return;
		Point start = Cursor.Position, location = form.Location;
		while (Control.MouseButtons == MouseButtons.Left)
		{
			form.Location = new Point(location.X + Cursor.Position.X - start.X, location.Y + Cursor.Position.Y - start.Y);
			Application.DoEvents();
		}
	}
}

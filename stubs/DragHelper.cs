// Stand-in for SelvaTix's DragHelper, the wrapper of comctl32's image-list drag calls
// (ImageList_BeginDrag, DragEnter, DragMove, DragLeave, DragShowNolock, EndDrag) that
// LayerManager uses to draw a layer's image while it is dragged. Mono has no comctl32, so these
// calls only keep the drag's state and succeed: the drag and drop itself (DoDragDrop, and the
// DragOver/DragDrop handlers that move the layer) runs as usual, without the drawn image.
using System;
using System.Drawing;

namespace SelvaTix
{
	public class DragHelper
	{
		private static bool dragging;
		private static bool shown;
		private static IntPtr imageList = IntPtr.Zero;
		private static int imageIndex;
		private static Point hotspot;
		private static Point position;

		/// <summary>Starts a drag of image iTrack of the image list; always succeeds.</summary>
		public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
		{
			dragging = true;
			shown = false;
			imageList = himlTrack;
			imageIndex = iTrack;
			hotspot = new Point(dxHotspot, dyHotspot);
			return true;
		}

		/// <summary>Shows the drag image at (x, y) of the window.</summary>
		public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
		{
			position = new Point(x, y);
			shown = dragging;
			return dragging;
		}

		/// <summary>Hides the drag image.</summary>
		public static bool ImageList_DragLeave(IntPtr hwndLock)
		{
			shown = false;
			return true;
		}

		/// <summary>Moves the drag image to (x, y).</summary>
		public static bool ImageList_DragMove(int x, int y)
		{
			position = new Point(x, y);
			return dragging;
		}

		/// <summary>Shows or hides the drag image during the drag.</summary>
		public static bool ImageList_DragShowNolock(bool fShow)
		{
			shown = dragging && fShow;
			return dragging;
		}

		/// <summary>Ends the drag.</summary>
		public static void ImageList_EndDrag()
		{
			dragging = false;
			shown = false;
			imageList = IntPtr.Zero;
		}
	}
}

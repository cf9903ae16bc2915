/*
 * Declares five events for showing and closing images, videos and the media player and for passing
 * data to visualize, each paired with a protected virtual raiser that derived classes can call or
 * override.
 */
using System;
using System.Windows.Forms;
using MultiBankExplorer.Data;


namespace MultiBankExplorer.Logic
{
	internal class HtmlParser
	{
		#region Events

		internal event EventHandler ImagesTWToDisplay;
		/// <summary>
		/// Each raiser skips the call when no handler is attached, because invoking a null delegate
		/// throws; the four plain events pass null as their EventArgs, so handlers must not read
		/// it.
		/// </summary>
		protected virtual void OnImagesTWToDisplay()
		{
			if (ImagesTWToDisplay != null)
				ImagesTWToDisplay(this, null);

		}

		internal event EventHandler ImageTWToClose;
		protected virtual void OnImageTWToClose()
		{
			if (ImageTWToClose != null)
				ImageTWToClose(this, null);
		}

		internal event EventHandler VideosTWToDisplay;
		protected virtual void OnVideosTWToDisplay()
		{
			if (VideosTWToDisplay != null)
				VideosTWToDisplay(this, null);
		}

		internal event EventHandler MediaPlayerTWToClose;
		protected virtual void OnMediaPlayerTWToClose()
		{
			if (MediaPlayerTWToClose != null)
				MediaPlayerTWToClose(this, null);
		}

		internal event EventHandler<DataToVisualizeEventArgs> DataToVisualize;
		protected virtual void OnDataToVisualize(DataToVisualizeEventArgs e)
		{
			if (DataToVisualize != null)
				DataToVisualize(this, e);
		}
		#endregion
	}
}

namespace mBEbrowserSpace
{
	using System.Drawing;

	/// <summary>
	/// An image shown in an illustration window, with the size it had when it was loaded.
	/// </summary>
	class DisplayedImage
	{
		#region Variables
		private Image imageData;
		private int originalImageWidth;
		private int originalImageHeight;
		#endregion

		#region Properties
		internal Image ImageData
		{
			get { return imageData; }
		}

		internal int OriginalImageWidth
		{
			get { return originalImageWidth; }
		}

		internal int OriginalImageHeight
		{
			get { return originalImageHeight; }
		}
		#endregion

		#region Constructors
		internal DisplayedImage(string fileName, Image imageData, int initialImageWidth, int initialImageHeight,
			int originalImageWidth, int originalImageHeight)
		{
			this.imageData = imageData;
			this.originalImageWidth = originalImageWidth;
			this.originalImageHeight = originalImageHeight;
		}
		#endregion
	}
}

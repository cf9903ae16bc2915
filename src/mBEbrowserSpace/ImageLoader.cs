/*
 * Loads image files from disk and makes aspect-preserving scaled copies with GDI+. LoadImage wraps
 * a file at its natural size, and InitialSize then either fits it into a box or, for names
 * starting with the marker letter, leaves it one-to-one. Every resize path redraws into a new
 * 32-bit ARGB bitmap with bicubic interpolation; the two demand-driven methods return the input
 * image itself when no redraw is needed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace mBEbrowserSpace
{
	class ImageLoader
	{
		#region Methods
		/// <summary>
		/// Any failure while reading or decoding the file yields null instead of an exception; the
		/// natural width and height fill both size pairs of the new DisplayedImage.
		/// </summary>
		public static DisplayedImage LoadImage(string fileName)
		{
			try
			{
				System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(fileName);

				if (imgPhoto != null)
				{
					int initialWidth = imgPhoto.Width;
					int initialHeight = imgPhoto.Height;

					return new DisplayedImage(fileName, imgPhoto, initialWidth, initialHeight,
																										 initialWidth, initialHeight);
				}

				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The file-name test ignores case; a matching name keeps the image untouched and sets
		/// isOneToOne, which is never cleared, so the caller's starting value survives a resize.
		/// </summary>
		public static System.Drawing.Image InitialSize(System.Drawing.Image imgPhoto, string fileName, int maxWidth, int maxHeight,
																									 ref bool isOneToOne)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			if (fileInfo.Name.ToLower()[0] != TextImageRecognitionChar)
				imgPhoto = ResizeToInitialWidth(imgPhoto, maxWidth, maxHeight);
			else
				isOneToOne = true;

			return imgPhoto;
		}

		/// <summary>
		/// Fits to MaxWidth first, enlarging if needed, then falls back to MaxHeight: 800x600 into
		/// 400x250 gives height 300, too tall, so 333x250.
		/// </summary>
		private static System.Drawing.Image ResizeToInitialWidth(System.Drawing.Image imgPhoto, int MaxWidth, int MaxHeight)
		{
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;

			int destWidth = MaxWidth;
			int destHeight = (int)(((double)MaxWidth / (double)sourceWidth) * sourceHeight);

			if (destHeight > MaxHeight)
			{
				destHeight = MaxHeight;
				destWidth = (int)(((double)MaxHeight / (double)sourceHeight) * sourceWidth);
			}

			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;

			Bitmap bmPhoto = new Bitmap(destWidth, destHeight, PixelFormat.Format32bppArgb);
			bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

			// The destination is one pixel larger on every side so the blended edge pixels of the
			// bicubic filter fall outside the bitmap.
			grPhoto.DrawImage(imgPhoto,
					new Rectangle(destX - 1, destY - 1, destWidth + 2, destHeight + 2),
					new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
					GraphicsUnit.Pixel);

			grPhoto.Dispose();
			return bmPhoto;
		}

		private static System.Drawing.Image RasterizeImage(System.Drawing.Image imgPhoto, int sourceWidth, int sourceHeight,
																											int destWidth, int destHeight)
		{
			// A zero or negative target returns the original image instead of a new bitmap.
			if ((destWidth > 0) && (destHeight > 0))
			{
				int sourceX = 0;
				int sourceY = 0;
				int destX = 0;
				int destY = 0;

				Bitmap bmPhoto = new Bitmap(destWidth, destHeight, PixelFormat.Format32bppArgb);
				bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

				Graphics grPhoto = Graphics.FromImage(bmPhoto);
				grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

				grPhoto.DrawImage(imgPhoto,
																				new Rectangle(destX - 1, destY - 1, destWidth + 2, destHeight + 2),
																				new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
																				GraphicsUnit.Pixel);

				grPhoto.Dispose();
				return bmPhoto;
			}

			return imgPhoto;
		}

		public static System.Drawing.Image ResizeImageAccordingDemand(System.Drawing.Image imgPhoto, int destWidth, int destHeight)
		{
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;

			// Takes the smaller of the two scale factors so the result fits inside the box,
			// enlarging or shrinking: 800x600 into 200x200 uses 0.25 and becomes 200x150.
			if (((double)destWidth / (double)sourceWidth) <= ((double)destHeight / (double)sourceHeight))
				destHeight = (int)(((double)destWidth / (double)imgPhoto.Width) * sourceHeight);
			else
				destWidth = (int)(((double)destHeight / (double)sourceHeight) * sourceWidth);

			return RasterizeImage(imgPhoto, sourceWidth, sourceHeight, destWidth, destHeight);
		}

		public static System.Drawing.Image ResizeToMaxWidth(System.Drawing.Image imgPhoto, int MaxWidth, int MaxHeight)
		{
			// Only shrinks; the width check runs first and the height check then recomputes from
			// the source, so 1000x2000 within 500x500 becomes 500x1000, then 250x500.
			if ((imgPhoto.Width > MaxWidth) || (imgPhoto.Height > MaxHeight))
			{
				int sourceWidth = imgPhoto.Width;
				int sourceHeight = imgPhoto.Height;

				int destWidth = sourceWidth;
				int destHeight = sourceHeight;

				if (destWidth > MaxWidth)
				{
					destWidth = MaxWidth;
					destHeight = (int)(((double)MaxWidth / (double)sourceWidth) * sourceHeight);
				}

				if (destHeight > MaxHeight)
				{
					destHeight = MaxHeight;
					destWidth = (int)(((double)MaxHeight / (double)sourceHeight) * sourceWidth);
				}

				return RasterizeImage(imgPhoto, sourceWidth, sourceHeight, destWidth, destHeight);
			}

			return imgPhoto;
		}
		#endregion

		#region Variables
		/// <summary>
		/// Compared with the lowercased first character of the file name in InitialSize.
		/// </summary>
		private static char TextImageRecognitionChar = 't';
		#endregion
	}
}

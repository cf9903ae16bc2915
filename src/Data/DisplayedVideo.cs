/*
 * Immutable pair of a video's file name and title, set once through the constructor and read only
 * through internal getters.
 */
namespace MultiBankExplorer.Data
{
	class DisplayedVideo
	{
		#region Variables
		private string fileName;
		private string videoTitle;
		#endregion

		#region Properties
		internal string FileName
		{
			get { return fileName; }
		}

		internal string VideoTitle
		{
			get { return videoTitle; }
		}
		#endregion

		#region Constructors
		internal DisplayedVideo(string fileName, string videoTitle)
		{
			this.fileName = fileName;
			this.videoTitle = videoTitle;
		}
		#endregion
	}
}

/*
 * Holds one book's name, file name, priority, opposite book name and a block-display flag, and
 * derives stylesheet file names from the file name.
 */
namespace MultiBankExplorer.Data {
	internal class Book {
		#region private Members
		private string name = null;
		private string fileName = null;
		private byte priority = 0;
		private string oppositeBookName = null;
		#endregion

    internal string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    internal string FileName
    {
      get
      {
        return this.fileName;
      }
      set
      {
        this.fileName = value;
      }
    }

    /// <summary>
    /// Splits the file name on backslashes, slashes and dots and takes the second piece, e.g.
    /// Books\Genesis.xml gives Genesis.xsl; a null file name throws, and a name with no slash or
    /// dot yields one piece, so index 1 throws IndexOutOfRangeException.
    /// </summary>
    internal string GetStyleSheetFileName() {
      string[] pathParts = this.fileName.Split(new char[] {'\\', '/', '.'});
      string xslFile = pathParts[1];
      xslFile += ".xsl";
      return xslFile;
    }

    /// <summary>
    /// Uses the same split as GetStyleSheetFileName, so Books\Genesis.xml gives GenesisMini.xsl.
    /// </summary>
    internal string GetMiniStyleSheetFileName() {
      string[] pathParts = this.fileName.Split(new char[] {'\\', '/', '.'});
      string xslFile = pathParts[1];
      xslFile += "Mini.xsl";
      return xslFile;
    }

    internal byte Priority
    {
      get
      {
        return this.priority;
      }
      set
      {
        this.priority = value;
      }
    }

    internal string OppositeBookName
    {
      get
      {
        return this.oppositeBookName;
      }
      set
      {
        this.oppositeBookName = value;
      }
    }

    private bool displayBlocks = true;
    internal bool DisplayBlocks
    {
      get
      {
        return this.displayBlocks;
      }
      set
      {
        this.displayBlocks = value;
      }
    }
	}
}

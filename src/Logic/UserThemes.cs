/*
 * Keeps one lazily created, shared list of themes, together with the selected theme and an
 * AutoPlay flag. The first access to Instance builds it: files in a relative Themes folder are
 * copied into MbeSettings.ThemesDir without overwriting, and each file there whose root element is
 * UserTheme becomes a Theme named after the file without its extension. CreateTheme and
 * RenameTheme check ThemesDir for a matching .mbt file before changing the list. They report a
 * clash or an invalid name in a message box instead of throwing.
 */
namespace MultiBankExplorer.Logic {
	using System;
	using System.IO;
	using System.Xml;
	using System.Globalization;
	using System.Collections;
	using MultiBankExplorer.Data;
	using RalsaVel.Properties;
	using System.Windows.Forms;
	
	internal sealed class UserThemes {
		private ArrayList themes;
		internal ArrayList Themes {
			get { return this.themes; }
		}
		private Theme selectedTheme;
		internal Theme SelectedTheme {
			get { return this.selectedTheme; }
			set { this.selectedTheme=value; }
		}
		private bool autoPlay=false;
		internal bool AutoPlay {
			get { return this.autoPlay; }
      set { this.autoPlay=value; }
		}
		
		private UserThemes() {
			themes=new ArrayList();
			LoadThemes();
		}
		
		private static readonly object padlock=new object();
		
		private static UserThemes instance;
		
		internal static UserThemes Instance {
			get {
				// This is double-checked locking. The outer test avoids taking the lock once the
				// instance exists, and the inner one stops two threads that both passed the outer
				// test from creating two instances.
				if (instance == null) {
					lock (padlock) {
						if (instance == null) {
							instance = new UserThemes();
						}
					}
				}
				return instance;
			}
		}
		
		internal void CreateTheme(string name) {
			DirectoryInfo directory=new DirectoryInfo(MbeSettings.ThemesDir);
			if (!directory.Exists) {
				directory.Create();
			}
			try {
				// The name is used as a search pattern, so characters invalid in a path make
				// GetFiles throw ArgumentException, which is handled below.
				FileInfo[] file=directory.GetFiles(name+".mbt");
				if (file.Length == 0) {
					Data.Theme myTheme=new Data.Theme(name);
					this.themes.Add(myTheme);
				} else {
					MessageBox.Show(string.Format(CultureInfo.CurrentCulture
					,RalsaVel.Properties.Messages.mAlreadyExistsThemeLong+" {0}",name)
					,RalsaVel.Properties.Messages.mAlreadyExists
					,MessageBoxButtons.OK,MessageBoxIcon.Error
					,MessageBoxDefaultButton.Button1);
				}
			} catch (ArgumentException) {
				MessageBox.Show(string.Format(CultureInfo.CurrentCulture
				,RalsaVel.Properties.Messages.mInvalidFileNameLong+" {0}",name)
				,RalsaVel.Properties.Messages.mInvalidFileName
				,MessageBoxButtons.OK,MessageBoxIcon.Error
				,MessageBoxDefaultButton.Button1);
			}
		}
		
		internal void RenameTheme(string name) {
			DirectoryInfo directory=new DirectoryInfo(MbeSettings.ThemesDir);
			if (!directory.Exists) {
				directory.Create();
			}
			try {
				FileInfo[] file=directory.GetFiles(name+".mbt");
				if (file.Length == 0) {
					// Requires SelectedTheme to be set. If its file is missing, nothing changes
					// and no message is shown.
					FileInfo oldFile=new FileInfo(this.selectedTheme.FilePath);
					if (oldFile.Exists) {
						oldFile.MoveTo(MbeSettings.ThemesDir+name+".mbt");
						foreach (Data.Theme myTheme in this.themes) {
							// Entries are matched by name, so every entry sharing the selected
							// theme's name is renamed. After MoveTo, FullName already points at
							// the new path.
							if (myTheme.Name == this.selectedTheme.Name) {
								myTheme.Name=name;
								myTheme.FilePath=oldFile.FullName;
							}
						}
					}
				} else {
					MessageBox.Show(string.Format(CultureInfo.CurrentCulture
					,RalsaVel.Properties.Messages.mAlreadyExistsThemeLong+" {0}",name)
					,RalsaVel.Properties.Messages.mAlreadyExists
					,MessageBoxButtons.OK,MessageBoxIcon.Error
					,MessageBoxDefaultButton.Button1);
				}
			} catch (ArgumentException) {
				MessageBox.Show(string.Format(CultureInfo.CurrentCulture
 				,RalsaVel.Properties.Messages.mInvalidFileNameLong+" {0}",name)
 				,RalsaVel.Properties.Messages.mInvalidFileName
 				,MessageBoxButtons.OK,MessageBoxIcon.Error
 				,MessageBoxDefaultButton.Button1);
			}
			
		}
		
		private void LoadThemes() {
			DirectoryInfo NewDir=new DirectoryInfo("Themes/");
			//theme files of the old location are migrated to the themes location...
			if (NewDir.Exists) {
				FileInfo[] oldFiles=NewDir.GetFiles();
				foreach (FileInfo filePath in oldFiles) { 
					try {
						// ThemesDir is joined directly to the file name, so it must end with a
						// path separator. Each failed copy is ignored, so the remaining files are
						// still tried.
						filePath.CopyTo(MbeSettings.ThemesDir+filePath.Name,false);
					} catch(ArgumentException) {
					} catch (System.Security.SecurityException) {
					} catch (PathTooLongException) {
					} catch (IOException) {
					} catch (NotSupportedException) {
					} catch (UnauthorizedAccessException) { 
					}
				}
			}
			//...then by default themes are there...
			
			NewDir=new DirectoryInfo(MbeSettings.ThemesDir);
			if (NewDir.Exists) {
				//...and can be loaded
				FileInfo[] themeFiles=NewDir.GetFiles();
				foreach (FileInfo file in themeFiles) {
					FileStream stXml = new FileStream(file.FullName,FileMode.Open,FileAccess.Read);
					XmlTextReader reader=new XmlTextReader(stXml);
					reader.XmlResolver=null;
					if (reader.IsStartElement("UserTheme")) {
						// "Dark.mbt" becomes "Dark"; any file in the folder is read, whatever its
						// extension.
						string name=file.Name.Remove(file.Name.Length-file.Extension.Length);
						Data.Theme myTheme=new Data.Theme(name);
						themes.Add(myTheme);
					}
					reader.Close();
					stXml.Close();
				}
			}
		}
	}
}

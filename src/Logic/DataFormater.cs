/*
 * Helpers that turn stored entries into HTML. LoadData reads a byte range from a file, passes it
 * through Utility.ByteArrayDecrypt and decodes it as UTF-8, and ConvertToHtml runs an XSLT
 * template over XML text. The two text helpers escape markup and wrap words in SEARCHED elements
 * for the template to handle.
 */
namespace MultiBankExplorer.Logic {
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Globalization;
	
	internal class DataFormater {
		internal SearchedIndexes InputData {
			get {
				return this.inputData;
			}
			set {
				this.inputData=value;
			}
		}
		private SearchedIndexes inputData=new SearchedIndexes();
		private static short blockDataSize=16384;
		
		internal DataFormater() {}
		
		protected static string LoadData(string filePath,long DataPos,long DataLen) {
			FileInfo file=new FileInfo(filePath);
			if (file.Exists) {
				FileStream stBook=new FileStream(filePath,FileMode.Open
				,FileAccess.Read);
				BinaryReader brData=new BinaryReader(stBook);
				stBook.Seek(DataPos,SeekOrigin.Begin);
				// The second argument is the block index of the start offset; for example, DataPos
				// 40000 gives 40000/16384 = 2 by integer division.
				byte[] txtBytes=Utility.ByteArrayDecrypt(brData.ReadBytes((int)DataLen)
				,DataPos/blockDataSize,DataLen);
				string s=Utility.Utf8ToString(txtBytes);
				stBook.Close();
				return s;
			} else {
				return null;
			}
		}
		
		internal static string ConvertToHtml(string xmlData,string templateFile) {
			FileInfo file=new FileInfo(templateFile);
			if (file.Exists) {
				try {
					StringReader strData=new StringReader(xmlData);
					XmlTextReader dataReader=new XmlTextReader(strData);
					dataReader.XmlResolver=null;
					XPathDocument document=new XPathDocument(dataReader);
					strData.Close();
					
					//--transform xml data into html output
					XslCompiledTransform  transform=new XslCompiledTransform ();
					// Enables document() and embedded script in the template, and the
					// XmlUrlResolver lets the template resolve its imports and includes. The input
					// reader above has its resolver cleared instead.
					XsltSettings settings=new System.Xml.Xsl.XsltSettings(true,true);
					transform.Load(templateFile,settings,new XmlUrlResolver());
					StringWriter output=new StringWriter(
					CultureInfo.CurrentCulture);
					XmlTextWriter writer=new XmlTextWriter(output);
					XPathNavigator nav=document.CreateNavigator();
					//--Execute the transformation
					transform.Transform(nav,null,writer);
					writer.Close();
					string result=output.ToString();
					output.Close();
					return result;
				} catch (XsltException) {
					return null;
				}
			} else {
				return null;
			}
		}
		
		protected static string ReplaceWithEntities(string text) {
			// Ampersands go first so the entities added below are not escaped again. Only the
			// exact three-character sequence "< >" is replaced, so "a & < > b" becomes "a &amp;
			// &lt; &gt; b".
			text=text.Replace("&","&amp;");
			// in xml data are less signs mapped as escape sequences
			// but in output as well
			text=text.Replace("< >","&lt; &gt;");
			return text;
		}
		
		protected static string PackSearchableWords(string text
		,bool lastWasSearchable) {
			// For example, "foo  bar" with false gives " <SEARCHED>foo</SEARCHED>
			// <SEARCHED>bar</SEARCHED> ", and the empty piece between the two spaces is skipped.
			string[] words=text.Split(' ');
			StringBuilder builder=new StringBuilder();
			if (!lastWasSearchable) {
				builder.Append(" ");
			}
			for (int i=0;i < words.Length;i++) {
				if (!string.IsNullOrEmpty(words[i])) {
					builder.Append("<SEARCHED>"+words[i]+"</SEARCHED> ");
				}
			}
			string result=builder.ToString();
			// Empty text after a searchable run still yields a single space.
			if (string.IsNullOrEmpty(result)) {
				result=" ";
			}
			return result;
		}
	}
}

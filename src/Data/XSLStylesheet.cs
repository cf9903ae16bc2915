/*
 * Holds the CSS style strings that control how dictionary entries are rendered to HTML. It writes
 * them out as two XSLT 1.0 stylesheets and reads them back. SaveStylesheets generates a full
 * explorer sheet, with header, top, left and right blocks, and a flatter mini sheet, both from the
 * same private style fields, so changing one field changes both sheets on the next save.
 * LoadXslStylesheet parses a saved sheet and copies selected style attributes back into the fields
 * by matching element class and id values. It then derives Font, Color and width values from those
 * strings with the regex helpers. The static ReplaceOrAdd helpers let a caller edit one CSS
 * declaration inside a style string before saving.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using MultiBankExplorer.Logic;

namespace MultiBankExplorer.Data
{
    /// <summary>
    /// Instance state is the set of private style strings in the Default stylesheet region, plus
    /// Font, Color and byte values derived from some of them. Only the strings are ever written to
    /// disk. The derived values are exposed through properties and are recomputed only inside
    /// LoadCurrentXslStylesheet.
    /// </summary>
    class XSLStylesheet
    {

        #region Properties

        /// <summary>
        /// Raw CSS for the generated body element in both sheets. Setting it does not recompute
        /// ExplorerBodyFont or the body colours; those are derived from this string only when a
        /// stylesheet is loaded.
        /// </summary>
        internal string ExplorerBodyStyle
        {
            get { return explorerBodyStyle; }
            set { explorerBodyStyle = value; }
        }
        /// <summary>
        /// Read-only: the font is rebuilt from ExplorerBodyStyle by GetFont during a load. To
        /// change it, a caller edits the style string (for example with ReplaceOrAddFontFamily and
        /// ReplaceOrAddFontSize), saves, and reloads.
        /// </summary>
        internal Font ExplorerBodyFont => explorerBodyFont;
        /// <summary>
        /// The setter only stores the colour. Neither save method reads this field, so a new colour
        /// reaches the file only if ExplorerBodyStyle is also rewritten, for example through
        /// ReplaceOrAddFontColor.
        /// </summary>
        internal Color ExplorerBodyFontColor
        {
            get { return explorerBodyFontColor; }
            set { explorerBodyFontColor = value; }
        }
        /// <summary>
        /// Derived from the background declaration at load. When the body style has no background
        /// declaration, GetBgColor returns Color.Black rather than white.
        /// </summary>
        internal Color ExplorerBodyBgColor
        {
            get { return explorerBodyBgColor; }
            set { explorerBodyBgColor = value; }
        }

        /// <summary>
        /// Style of the div with id Left-Block-Package. That id is what LoadCurrentXslStylesheet
        /// searches for, so this string survives a save followed by a load; the left inner style
        /// does not.
        /// </summary>
        internal string ExplorerLeftBlockPackageStyle
        {
            get { return explorerLeftBlockPackageStyle; }
            set { explorerLeftBlockPackageStyle = value; }
        }
        /// <summary>
        /// Percentage parsed from the width declaration of the left package style: 68 for the
        /// default "width:68%;...". Saving uses only the style string, so a changed width must also
        /// be written into it with ReplaceOrAddWidth to reach the file.
        /// </summary>
        internal byte ExplorerLeftBlockWidth
        {
            get { return explorerLeftBlockWidth; }
            set { explorerLeftBlockWidth = value; }
        }
        /// <summary>
        /// Style of the Media-Block-Package div inside the right column. Its width is a percentage
        /// of the right column, 100 by default, and is reloaded by its id like the other package
        /// styles.
        /// </summary>
        internal string ExplorerMediaBlockPackageStyle
        {
            get { return explorerMediaBlockPackageStyle; }
            set { explorerMediaBlockPackageStyle = value; }
        }
        internal byte ExplorerMediaBlockWidth
        {
            get { return explorerMediaBlockWidth; }
            set { explorerMediaBlockWidth = value; }
        }
        /// <summary>
        /// Outer style of the translations block. Its background colour frames the inner block. The
        /// inner block's own lighter background lives in explorerTranslationsBlockInnerStyle, which
        /// has no property and is not among the values the loader reads back.
        /// </summary>
        internal string ExplorerTranslationsBlockPackageStyle
        {
            get { return explorerTranslationsBlockPackageStyle; }
            set { explorerTranslationsBlockPackageStyle = value; }
        }
        internal byte ExplorerTranslationsBlockWidth
        {
            get { return explorerTranslationsBlockWidth; }
            set { explorerTranslationsBlockWidth = value; }
        }
        /// <summary>
        /// Outer style of the phrases block, found again on load by the id Phrases-Block-Package;
        /// ExplorerPhrasesBlockWidth is parsed from its width declaration.
        /// </summary>
        internal string ExplorerPhrasesBlockPackageStyle
        {
            get { return explorerPhrasesBlockPackageStyle; }
            set { explorerPhrasesBlockPackageStyle = value; }
        }
        internal byte ExplorerPhrasesBlockWidth
        {
            get { return explorerPhrasesBlockWidth; }
            set { explorerPhrasesBlockWidth = value; }
        }

        /// <summary>
        /// Style of the H-Inner div that wraps each H heading in the explorer sheet. The loader
        /// finds it by class="H-Inner" and derives ExplorerHInnerFont, its font colour and its
        /// background from it. With the default string, GetFont yields 18pt in the default family,
        /// because no font-family is declared.
        /// </summary>
        internal string ExplorerHInnerStyle
        {
            get { return explorerHInnerStyle; }
            set { explorerHInnerStyle = value; }
        }
        internal Font ExplorerHInnerFont => explorerHInnerFont;
        internal Color ExplorerHInnerFontColor
        {
            get { return explorerHInnerFontColor; }
            set { explorerHInnerFontColor = value; }
        }
        internal Color ExplorerHInnerBgColor
        {
            get { return explorerHInnerBgColor; }
            set { explorerHInnerBgColor = value; }
        }

        /// <summary>
        /// Applied to H2 spans in the explorer sheet and to H spans in the mini sheet. It is not
        /// read back from a loaded file; a load derives ExplorerH2TiFontColor from whatever value
        /// this field holds at that moment.
        /// </summary>
        internal string ExplorerH2Style
        {
            get { return explorerH2Style; }
            set { explorerH2Style = value; }
        }

        /// <summary>
        /// Style for S spans in both sheets. It is restored on load from the span with class "S",
        /// and ExplorerSFontColor is then derived from it.
        /// </summary>
        internal string ExplorerSStyle
        {
            get { return explorerSStyle; }
            set { explorerSStyle = value; }
        }
        /// <summary>
        /// Derived from ExplorerSStyle at load. The default "color:#000000;" hands "000000" to
        /// Utility.HexToColor.
        /// </summary>
        internal Color ExplorerSFontColor
        {
            get { return explorerSFontColor; }
            set { explorerSFontColor = value; }
        }
        /// <summary>
        /// One string styles the P, PT and PF spans in both sheets, so changing it affects all
        /// three. The default is empty, which makes GetFontColor return Color.Black for
        /// ExplorerPFontColor.
        /// </summary>
        internal string ExplorerPStyle
        {
            get { return explorerPStyle; }
            set { explorerPStyle = value; }
        }
        /// <summary>
        /// Comes from the colour declaration in ExplorerH2Style. The T/TI style default uses the
        /// same colour string, but the two strings are stored and saved separately and nothing
        /// keeps them equal.
        /// </summary>
        internal Color ExplorerH2TiFontColor
        {
            get { return explorerH2TiFontColor; }
            set { explorerH2TiFontColor = value; }
        }
        internal Color ExplorerPFontColor
        {
            get { return explorerPFontColor; }
            set { explorerPFontColor = value; }
        }
        /// <summary>
        /// Style for F spans in both sheets. F-MARKED uses its own explorerFMarkedStyle, which has
        /// no property.
        /// </summary>
        internal string ExplorerFStyle
        {
            get { return explorerFStyle; }
            set { explorerFStyle = value; }
        }
        internal Color ExplorerFFontColor
        {
            get { return explorerFFontColor; }
            set { explorerFFontColor = value; }
        }
        /// <summary>
        /// The GN, GT, GK and GTK styles are used only in the explorer sheet. The mini sheet has no
        /// templates for these elements, so there their text is output unstyled by XSLT's built-in
        /// rules.
        /// </summary>
        internal string ExplorerGNStyle
        {
            get { return explorerGNStyle; }
            set { explorerGNStyle = value; }
        }
        internal string ExplorerGTStyle
        {
            get { return explorerGTStyle; }
            set { explorerGTStyle = value; }
        }
        internal string ExplorerGKStyle
        {
            get { return explorerGKStyle; }
            set { explorerGKStyle = value; }
        }
        internal string ExplorerGTKStyle
        {
            get { return explorerGTKStyle; }
            set { explorerGTKStyle = value; }
        }
        /// <summary>
        /// Shared by the T and TI spans in both sheets; TI-MARKED uses explorerTIMarkedStyle
        /// instead.
        /// </summary>
        internal string ExplorerTStyle
        {
            get { return explorerTStyle; }
            set { explorerTStyle = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts the declarations that match the pattern. With exactly one, Regex.Replace swaps
        /// its value. With none, or with several, a new declaration is prepended and the existing
        /// ones stay. The pattern needs at least two characters between the colon and the
        /// semicolon. Example: ("font-family:Arial;color:red;", "Times New Roman") gives
        /// "font-family:Times New Roman;color:red;". The family is inserted without quotes; GetFont
        /// trims it when reading it back.
        /// </summary>
        internal static string ReplaceOrAddFontFamily(string styleString, string fontFamily)
        {
            MatchCollection mc = Regex.Matches(styleString, "font-family:(.[^;]+);");
            if (mc.Count == 1)
            {
                styleString = Regex.Replace(styleString, "font-family:(.[^;]+);", "font-family:" + fontFamily + ";");
            }
            else
            {
                styleString = styleString.Insert(0, "font-family:" + fontFamily + ";");
            }
            return styleString;
        }

        /// <summary>
        /// Follows the same replace-or-prepend rule as the font-family helper, but normalises the
        /// value. Any comma becomes a dot and "pt" is appended, so the caller passes a bare number.
        /// Example: ("color:#000000;", "10,5") has no size declaration and returns
        /// "font-size:10.5pt;color:#000000;". GetFont later reads 10.5 back with the invariant
        /// culture.
        /// </summary>
        internal static string ReplaceOrAddFontSize(string styleString, string fontSize)
        {
            MatchCollection mc = Regex.Matches(styleString, "font-size:(.[^;]+);");
            if (mc.Count == 1)
            {
                styleString = Regex.Replace(styleString, "font-size:(.[^;]+);", "font-size:" + fontSize.Replace(',', '.') + "pt;");
            }
            else
            {
                styleString = styleString.Insert(0, "font-size:" + fontSize.Replace(',', '.') + "pt;");
            }
            return styleString;
        }
        /// <summary>
        /// Replaces the single color declaration or prepends one. The value goes in verbatim, so it
        /// must already be a "#rrggbb" hex string or a colour name for GetFontColor to turn it back
        /// into a Color. Example: ("font-style:italic;", "#408080") gives
        /// "color:#408080;font-style:italic;".
        /// </summary>
        internal static string ReplaceOrAddFontColor(string styleString, string fontColor)
        {
            MatchCollection mc = Regex.Matches(styleString, "color:(.[^;]+);");
            if (mc.Count == 1)
            {
                styleString = Regex.Replace(styleString, "color:(.[^;]+);", "color:" + fontColor + ";");
            }
            else
            {
                styleString = styleString.Insert(0, "color:" + fontColor + ";");
            }
            return styleString;
        }
        /// <summary>
        /// Works only on the background shorthand, the same declaration GetBgColor reads. Example:
        /// ("margin:0;", "#00004d") has no match and returns "background:#00004d;margin:0;".
        /// </summary>
        internal static string ReplaceOrAddBackgroundColor(string styleString, string bgColor)
        {
            MatchCollection mc = Regex.Matches(styleString, "background:(.[^;]+);");
            if (mc.Count == 1)
            {
                styleString = Regex.Replace(styleString, "background:(.[^;]+);", "background:" + bgColor + ";");
            }
            else
            {
                styleString = styleString.Insert(0, "background:" + bgColor + ";");
            }
            return styleString;
        }

        /// <summary>
        /// The caller passes a bare number and "%" is appended, so the result matches what GetWidth
        /// parses. Example: ("width:68%;margin:0;float:left;", "70") gives
        /// "width:70%;margin:0;float:left;", and GetWidth on that string returns 70.
        /// </summary>
        internal static string ReplaceOrAddWidth(string styleString, string width)
        {
            MatchCollection mc = Regex.Matches(styleString, "width:(.[^;]+);");
            if (mc.Count == 1)
            {
                styleString = Regex.Replace(styleString, "width:(.[^;]+);", "width:" + width + "%;");
            }
            else
            {
                styleString = styleString.Insert(0, "width:" + width + "%;");
            }
            return styleString;
        }

        /// <summary>
        /// Writes both sheets from the current field values, explorer first. Each write catches its
        /// own IOException, so a failure in the first does not stop the second, and neither failure
        /// reaches the caller.
        /// </summary>
        internal void SaveStylesheets(string bookFileName) {
            SaveExplorerStylesheet(bookFileName);
            SaveMiniStylesheet(bookFileName);
        }

        /// <summary>
        /// Builds the explorer stylesheet with XmlTextWriter at MbeSettings.SettingsDir plus
        /// bookFileName; FileMode.Create replaces any existing file. Every WriteStartElement is
        /// paired with a WriteEndElement whose trailing comment names the element, and these pairs
        /// must stay balanced or every later element nests in the wrong place. The class and id
        /// values written on the div and span elements are the keys LoadCurrentXslStylesheet uses
        /// to read styles back, so renaming them stops those styles from reloading.
        /// </summary>
        private void SaveExplorerStylesheet(string bookFileName) {
            // Only IOException is caught; it ends the method silently.
            try {
                FileStream fs = new FileStream(MbeSettings.SettingsDir + bookFileName, FileMode.Create, FileAccess.Write);
                XmlTextWriter xtw = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
                xtw.WriteStartDocument();
                xtw.WriteStartElement("xsl:stylesheet");
                xtw.WriteAttributeString("xmlns:xsl", "http://www.w3.org/1999/XSL/Transform");
                xtw.WriteAttributeString("version", "1.0");

                // The html output method makes the XSLT processor serialise the result as HTML, so
                // empty elements such as br are written in HTML form.
                xtw.WriteStartElement("xsl:output");
                xtw.WriteAttributeString("method", "html");
                xtw.WriteAttributeString("encoding", "windows-1250");
                xtw.WriteEndElement(); //xsl:output

                // Root template: it matches the DataToDisplay element, emits the page skeleton and
                // lays out the four sections. The four separate apply-templates calls fix the
                // output order as H, then TOP-BLOCK, then LEFT-BLOCK, then RIGHT-BLOCK, whatever
                // their order in the source.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DataToDisplay");//Root element of xml

                xtw.WriteStartElement("html");
                xtw.WriteStartElement("head");
                xtw.WriteStartElement("meta");
                xtw.WriteAttributeString("http-equiv", "Content-Type");
                xtw.WriteAttributeString("content", "text/html; charset=UTF-8");
                xtw.WriteEndElement(); //meta
                xtw.WriteEndElement(); //head
                xtw.WriteStartElement("body");
                // The whole body style string, including its width declaration, goes into one
                // attribute. On load it is read back as this body's first attribute, so style must
                // stay the only or first attribute written here.
                xtw.WriteAttributeString("style", explorerBodyStyle);

                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "H");
                xtw.WriteEndElement(); //xsl:apply-templates

                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "TOP-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates

                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "LEFT-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates

                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "RIGHT-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates

                xtw.WriteEndElement(); //body
                xtw.WriteEndElement(); //html
                xtw.WriteEndElement(); //template

                // Two nested divs. The outer one carries explorerHPackageStyle, which is never
                // reloaded. The inner one's class="H-Inner" is how the loader finds
                // explorerHInnerStyle. The plain apply-templates processes every child, so text
                // inside H is copied by the built-in text rule.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "H");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("class", "H-Package");
                xtw.WriteAttributeString("style", explorerHPackageStyle);

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("class", "H-Inner");
                xtw.WriteAttributeString("style", explorerHInnerStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); // div

                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //template

                // Content goes into a single p with the paragraph style. The select union lists
                // the elements that are rendered. Compared with LEFT-BLOCK it leaves out H2, V,
                // VID, P, P-MARKED and TI-MARKED, so those direct children of TOP-BLOCK produce
                // nothing. A union is processed in document order, so the order of names in the
                // list does not affect the output.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TOP-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Top-Block-Package");
                xtw.WriteAttributeString("style", explorerTopBlockPackageStyle);
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Top-Block-Inner");
                xtw.WriteAttributeString("style", explorerTopBlockInnerStyle);

                xtw.WriteStartElement("p");
                xtw.WriteAttributeString("style", explorerParaghraphStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "S|R|Z|U|O|PT|PF|F|F-MARKED|GN|GT|GK|GTK|AP|AT|TN|TV|X|T|TI|oddGj|HI|DI|KP|DP|TEXT|BR|a|D|TAB|EOB");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //p

                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //template

                // Left column. The div id Left-Block-Package is the key under which the loader
                // reads its style back, and the default style floats it left at 68%. Any direct
                // child not named in the select below is skipped entirely.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "LEFT-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Left-Block-Package");
                xtw.WriteAttributeString("style", explorerLeftBlockPackageStyle);
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Left-Block-Inner");
                xtw.WriteAttributeString("style", explorerLeftBlockInnerStyle);

                xtw.WriteStartElement("p");
                xtw.WriteAttributeString("style", explorerParaghraphStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "H2|V|VID|S|R|Z|U|O|P|PT|PF|P-MARKED|F|F-MARKED|GN|GT|GK|GTK|AP|AT|TN|TV|X|T|TI|TI-MARKED|oddGj|HI|DI|KP|DP|TEXT|BR|a|D|TAB|EOB");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //p

                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //template

                // Right column, floated right at 30% by default. Its three sub-blocks come out in
                // the order they appear in the source, because the select is a union rather than
                // three separate calls.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "RIGHT-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Right-Block-Package");
                xtw.WriteAttributeString("style", explorerRightBlockPackageStyle);
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Right-Block-Inner");
                xtw.WriteAttributeString("style", explorerRightBlockInnerStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "MEDIA-BLOCK|TRANSLATIONS-BLOCK|PHRASES-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div

                xtw.WriteEndElement(); //template

                // The title is applied inside the package div but before the inner div, so it sits
                // on the package background. I, A and C items go inside the inner div; other
                // children are not rendered.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "MEDIA-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Media-Block-Package");
                xtw.WriteAttributeString("style", explorerMediaBlockPackageStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "MEDIA-TITLE");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Media-Block-Inner");
                xtw.WriteAttributeString("style", explorerMediaBlockInnerStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "I|A|C");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div

                xtw.WriteEndElement(); //template

                // Apart from the title, only P-BLOCK children are rendered, each as a list item in
                // a ul that uses explorerUlStyle for its 20px left indent.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TRANSLATIONS-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Translations-Block-Package");
                xtw.WriteAttributeString("style", explorerTranslationsBlockPackageStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "TRANSLATIONS-TITLE");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Translations-Block-Inner");
                xtw.WriteAttributeString("style", explorerTranslationsBlockInnerStyle);
                xtw.WriteStartElement("ul");
                xtw.WriteAttributeString("style", explorerUlStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "P-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //ul
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div

                xtw.WriteEndElement(); //template

                // Mirrors the translations block, with F-BLOCK children as list items and the
                // phrases colours.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PHRASES-BLOCK");

                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Phrases-Block-Package");
                xtw.WriteAttributeString("style", explorerPhrasesBlockPackageStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "PHRASES-TITLE");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteStartElement("div");
                xtw.WriteAttributeString("id", "Phrases-Block-Inner");
                xtw.WriteAttributeString("style", explorerPhrasesBlockInnerStyle);
                xtw.WriteStartElement("ul");
                xtw.WriteAttributeString("style", explorerUlStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "F-BLOCK");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //ul
                xtw.WriteEndElement(); //div
                xtw.WriteEndElement(); //div

                xtw.WriteEndElement(); //template

                // The three title spans use font-size 100% and a text colour equal to their
                // block's inner background. For example, the media title is #d9e7ff on the #00004d
                // media package.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "MEDIA-TITLE");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "MEDIA-TITLE");
                xtw.WriteAttributeString("style", explorerMediaTitleStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                // The I, A and C item spans each carry a 5px right margin, which spaces out
                // consecutive items on one line.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "I");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "I");
                xtw.WriteAttributeString("style", explorerIStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "A");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "A");
                xtw.WriteAttributeString("style", explorerAStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "C");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "C");
                xtw.WriteAttributeString("style", explorerCStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TRANSLATIONS-TITLE");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TRANSLATIONS-TITLE");
                xtw.WriteAttributeString("style", explorerTranslationsTitleStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                // Emits an li with a disc marker. The li style sets the marker colour and the
                // inner span repeats the same colour for the text; both are #ff8000 by default.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "P-BLOCK");
                xtw.WriteStartElement("li");
                xtw.WriteAttributeString("type", "disc");
                xtw.WriteAttributeString("style", explorerPBlockLiStyle);
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "P-BLOCK");
                xtw.WriteAttributeString("style", explorerPBlockStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //li
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PHRASES-TITLE");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "PHRASES-TITLE");
                xtw.WriteAttributeString("style", explorerPhrasesTitleStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                // Same structure as P-BLOCK, with #408080 from the phrases block for both marker
                // and text.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "F-BLOCK");
                xtw.WriteStartElement("li");
                xtw.WriteAttributeString("type", "disc");
                xtw.WriteAttributeString("style", explorerFBlockLiStyle);
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "F-BLOCK");
                xtw.WriteAttributeString("style", explorerFBlockStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //li
                xtw.WriteEndElement(); //template


                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "H2");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "H2");
                xtw.WriteAttributeString("style", explorerH2Style);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "V");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "V");
                xtw.WriteAttributeString("style", explorerVStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // VID gets a class but no style attribute, so no field controls its appearance.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "VID");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "VID");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // copy-of reproduces the img element with its attributes and content unchanged, so
                // image markup in the source passes straight into the HTML. The BR and a templates
                // further down work the same way.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "img");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "S");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "S");
                xtw.WriteAttributeString("style", explorerSStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "R");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "R");
                xtw.WriteAttributeString("style", explorerRStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "Z");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "Z");
                xtw.WriteAttributeString("style", explorerZStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "AP");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "AP");
                xtw.WriteAttributeString("style", explorerAPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "AT");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "AT");
                xtw.WriteAttributeString("style", explorerATStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TN");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TN");
                xtw.WriteAttributeString("style", explorerTNStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TV");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TV");
                xtw.WriteAttributeString("style", explorerTVStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "U");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "U");
                xtw.WriteAttributeString("style", explorerUStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "O");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "O");
                xtw.WriteAttributeString("style", explorerOStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // The P, PT and PF templates all use explorerPStyle, so in the output they differ
                // only by class name.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "P");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "P");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PT");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "PT");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PF");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "PF");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // The marked variants draw a background and a 1px border in their block's colours.
                // These three styles have no properties and are not reloaded, so they always come
                // from the defaults.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "P-MARKED");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "P-MARKED");
                xtw.WriteAttributeString("style", explorerPMarkedStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "F");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "F");
                xtw.WriteAttributeString("style", explorerFStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "F-MARKED");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "F-MARKED");
                xtw.WriteAttributeString("style", explorerFMarkedStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "GN");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "GN");
                xtw.WriteAttributeString("style", explorerGNStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "GT");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "GT");
                xtw.WriteAttributeString("style", explorerGTStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "GK");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "GK");
                xtw.WriteAttributeString("style", explorerGKStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "GTK");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "GTK");
                xtw.WriteAttributeString("style", explorerGTKStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // The br before the span starts each X on a new line; the X content itself is bold
                // by default.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "X");
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "X");
                xtw.WriteAttributeString("style", explorerXStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "T");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "T");
                xtw.WriteAttributeString("style", explorerTStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // TI reuses explorerTStyle, so TI and T render alike; only TI-MARKED differs.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TI");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TI");
                xtw.WriteAttributeString("style", explorerTStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TI-MARKED");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TI-MARKED");
                xtw.WriteAttributeString("style", explorerTIMarkedStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "D");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "D");
                xtw.WriteAttributeString("style", explorerDStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // Outputs a line break and an empty disc list item. The element's own content is
                // not processed, so any text inside oddGj does not appear.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "oddGj");
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br

                xtw.WriteStartElement("li");
                xtw.WriteAttributeString("type", "disc");
                xtw.WriteEndElement(); //li
                xtw.WriteEndElement(); //template

                // value-of takes the element's string value, so any markup inside HI is flattened
                // to plain text and shown as superscript. DI below behaves the same way.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "HI");
                xtw.WriteStartElement("sup");
                xtw.WriteStartElement("xsl:value-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:value-of
                xtw.WriteEndElement(); //sup
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DI");
                xtw.WriteStartElement("sup");
                xtw.WriteStartElement("xsl:value-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:value-of
                xtw.WriteEndElement(); //sup
                xtw.WriteEndElement(); //template

                // KP uses a font-family declaration of its own; DP below only underlines.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "KP");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "KP");
                xtw.WriteAttributeString("style", explorerKPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DP");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "DP");
                xtw.WriteAttributeString("style", explorerDPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                // In the explorer sheet TEXT is a transparent wrapper: only its children are
                // processed. The mini sheet's TEXT template also adds two line breaks after the
                // content.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TEXT");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "BR");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "a");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of

                xtw.WriteEndElement(); //template

                // SEARCHED has a class but no style. No select expression names it, so it is
                // rendered only through the plain apply-templates of an enclosing element.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "SEARCHED");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "SEARCHED");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span

                xtw.WriteEndElement(); //template

                // PARAGRAPH, LIST and BOLD map to plain HTML with fixed inline values rather than
                // fields: PARAGRAPH becomes a square-marked li indented 30px, LIST becomes ul, and
                // BOLD becomes b.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PARAGRAPH");
                xtw.WriteStartElement("li");
                xtw.WriteAttributeString("type", "square");
                xtw.WriteAttributeString("style", "margin-left:30px");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //li
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "LIST");
                xtw.WriteStartElement("ul");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //ul
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "BOLD");
                xtw.WriteStartElement("b");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //b
                xtw.WriteEndElement(); //template

                // Indents its content with a fixed 15px left margin that no field controls.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TAB");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("style", "margin-left:15px");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "EOB");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "EOB");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteEndElement(); //xsl:stylesheet
                // Closing the writer flushes its buffered output into fs before fs itself is
                // closed.
                xtw.Close();
                fs.Close();
            } catch (IOException) {
            }
        }

        /// <summary>
        /// Writes a second, flat sheet next to the first. Its name is the book file name up to its
        /// first dot plus "Mini.xsl": "Book.xsl" gives "BookMini.xsl" and "my.book.xsl" gives
        /// "myMini.xsl". The sheet has no block divs; every listed element goes into one paragraph
        /// in the body. It reads the same style fields as the explorer sheet, so one save keeps
        /// both views consistent.
        /// </summary>
        private void SaveMiniStylesheet(string bookFileName) {
            try {
                string name = bookFileName;
                // Split always returns at least one element, so index 0 exists even when the name
                // has no dot; in that case the whole name is used.
                string fileName = name.Split('.')[0];
                FileStream fs = new FileStream(MbeSettings.SettingsDir + fileName + "Mini.xsl", FileMode.Create, FileAccess.Write);
                XmlTextWriter xtw = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
                xtw.WriteStartDocument();
                xtw.WriteStartElement("xsl:stylesheet");
                xtw.WriteAttributeString("xmlns:xsl", "http://www.w3.org/1999/XSL/Transform");
                xtw.WriteAttributeString("version", "1.0");

                xtw.WriteStartElement("xsl:output");
                xtw.WriteAttributeString("method", "html");
                xtw.WriteAttributeString("encoding", "windows-1250");
                xtw.WriteEndElement(); //xsl:output

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DataToDisplay");//Root element of xml

                xtw.WriteStartElement("html");
                xtw.WriteStartElement("head");
                xtw.WriteStartElement("meta");
                xtw.WriteAttributeString("http-equiv", "Content-Type");
                xtw.WriteAttributeString("content", "text/html; charset=UTF-8");
                xtw.WriteEndElement(); //meta
                xtw.WriteEndElement(); //head
                xtw.WriteStartElement("body");
                xtw.WriteAttributeString("style", explorerBodyStyle);
                xtw.WriteStartElement("p");
                xtw.WriteAttributeString("style", explorerParaghraphStyle);
                // Unlike the explorer root, which delegates to block templates, this select names
                // inline elements directly under DataToDisplay, including H. Children of
                // DataToDisplay not named here, such as D, GN or the block elements, are not
                // rendered at this level.
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteAttributeString("select", "H|V|VID|S|R|Z|U|O|P|PT|PF|F|X|T|TI|oddGj|HI|DI|KP|DP|TEXT|BR|a|EOB");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //p
                xtw.WriteEndElement(); //body
                xtw.WriteEndElement(); //html
                xtw.WriteEndElement(); //template

                // H is rendered inline with the H2 style instead of inside an H-Inner block. This
                // sheet therefore contains no H-Inner div, and explorerHInnerStyle plays no part
                // in it.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "H");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "H");
                xtw.WriteAttributeString("style", explorerH2Style);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "V");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "V");
                xtw.WriteAttributeString("style", explorerVStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "VID");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "VID");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "img");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "S");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "S");
                xtw.WriteAttributeString("style", explorerSStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "R");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "R");
                xtw.WriteAttributeString("style", explorerRStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "Z");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "Z");
                xtw.WriteAttributeString("style", explorerZStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "U");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "U");
                xtw.WriteAttributeString("style", explorerUStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "O");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "O");
                xtw.WriteAttributeString("style", explorerOStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "P");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "P");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PT");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "PT");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "PF");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "PF");
                xtw.WriteAttributeString("style", explorerPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "F");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "F");
                xtw.WriteAttributeString("style", explorerFStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "X");
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "X");
                xtw.WriteAttributeString("style", explorerXStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "T");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "T");
                xtw.WriteAttributeString("style", explorerTStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TI");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "TI");
                xtw.WriteAttributeString("style", explorerTStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template


                // D is not in the root select, so this template applies only to D elements nested
                // inside other rendered elements.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "D");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "D");
                xtw.WriteAttributeString("style", explorerDStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "oddGj");
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br

                xtw.WriteStartElement("li");
                xtw.WriteAttributeString("type", "disc");
                xtw.WriteEndElement(); //li
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "HI");
                xtw.WriteStartElement("sup");
                xtw.WriteStartElement("xsl:value-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:value-of
                xtw.WriteEndElement(); //sup
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DI");
                xtw.WriteStartElement("sup");
                xtw.WriteStartElement("xsl:value-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:value-of
                xtw.WriteEndElement(); //sup
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "KP");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "KP");
                xtw.WriteAttributeString("style", explorerKPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "DP");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "DP");
                xtw.WriteAttributeString("style", explorerDPStyle);
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                // The two br elements after the content separate consecutive TEXT elements by a
                // blank line in the mini view, unlike the explorer sheet.
                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "TEXT");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br
                xtw.WriteStartElement("br");
                xtw.WriteEndElement(); //br
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "BR");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "a");
                xtw.WriteStartElement("xsl:copy-of");
                xtw.WriteAttributeString("select", ".");
                xtw.WriteEndElement(); //xsl:copy-of
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "SEARCHED");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "SEARCHED");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template

                xtw.WriteStartElement("xsl:template");
                xtw.WriteAttributeString("match", "EOB");
                xtw.WriteStartElement("span");
                xtw.WriteAttributeString("class", "EOB");
                xtw.WriteStartElement("xsl:apply-templates");
                xtw.WriteEndElement(); //xsl:apply-templates
                xtw.WriteEndElement(); //span
                xtw.WriteEndElement(); //template
                xtw.WriteEndElement(); //xsl:stylesheet
                xtw.Close();
                fs.Close();
            } catch (IOException) {
            }
        }

        /// <summary>
        /// Resolves the name against MbeSettings.SettingsDir, as the save methods do, so passing
        /// the same book file name reads back the explorer sheet. If the file does not exist,
        /// nothing changes: the strings keep their defaults or last loaded values, and the derived
        /// fonts and colours keep whatever they held.
        /// </summary>
        internal void LoadXslStylesheet(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            FileInfo fi = new FileInfo(MbeSettings.SettingsDir + fileName);
            if (fi.Exists) {
                LoadCurrentXslStylesheet(MbeSettings.SettingsDir + fileName, doc);
            }
        }

        /// <summary>
        /// Reads style strings back by position and key rather than interpreting the XSLT. The body
        /// style is the first attribute of the first body element, div styles come from divs with
        /// the class or id values the save method writes, and span styles come from spans with
        /// class S, P or F. Only those strings are restored; every other field keeps its current
        /// value. Derived fonts, colours and widths are recomputed afterwards from the current
        /// strings.
        /// </summary>
        private void LoadCurrentXslStylesheet(string filePath, XmlDocument doc)
        {
            try {
                // Load parses the whole file before any field is assigned, so an XmlException from
                // malformed XML leaves the object unchanged and only shows the message.
                doc.Load(filePath);

                XmlNode n = doc.GetElementsByTagName("body")[0];
                // Attributes[0] is the style attribute because both save methods write style as
                // the body's only attribute.
                XmlAttribute attr = n.Attributes[0];

                explorerBodyStyle = attr.Value;
                explorerBodyFont = GetFont(explorerBodyStyle);
                explorerBodyFontColor = GetFontColor(explorerBodyStyle);
                explorerBodyBgColor = GetBgColor(explorerBodyStyle);

                // GetElementsByTagName returns every div in document order, including divs inside
                // different templates. For each div, all attributes are scanned for a key, and on
                // a hit they are scanned again for style. If two divs carry the same key, the
                // later one wins.
                XmlNodeList listDIVNodes = doc.GetElementsByTagName("div");
                foreach (XmlNode div in listDIVNodes) {
                    foreach (XmlAttribute attrib in div.Attributes) {
                        if (attrib.Name == "class" && attrib.Value == "H-Inner")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerHInnerStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "id" && attrib.Value == "I-Inner")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerIInnerStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "id" && attrib.Value == "Left-Block-Package")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerLeftBlockPackageStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "id" && attrib.Value == "Media-Block-Package")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerMediaBlockPackageStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "id" && attrib.Value == "Translations-Block-Package")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerTranslationsBlockPackageStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "id" && attrib.Value == "Phrases-Block-Package")
                        {
                            foreach (XmlAttribute item in div.Attributes) {
                                if (item.Name == "style") {
                                    explorerPhrasesBlockPackageStyle = item.Value;
                                }
                            }
                        }
                    }
                }

                // Derived values are computed only after the div loop, so they reflect the strings
                // just read. Example with the default H-Inner style: 18pt regular in
                // MbeSettings.DefaultFont's family, a font colour from "white", and a background
                // from "#00004d".
                explorerHInnerFont = GetFont(explorerHInnerStyle);
                explorerHInnerFontColor = GetFontColor(explorerHInnerStyle);
                explorerHInnerBgColor = GetBgColor(explorerHInnerStyle);

                // explorerH2Style is not read from the file, so this colour comes from the field's
                // current value, "#060f67" by default.
                explorerH2TiFontColor = GetFontColor(explorerH2Style);

                // Both colours come from explorerIInnerStyle. Its default has color:white and no
                // background declaration, so the background resolves to Color.Black.
                explorerMmFontColor = GetFontColor(explorerIInnerStyle);
                explorerMmBgColor = GetBgColor(explorerIInnerStyle);

                // GetWidth returns 68 when a style has no single width declaration, even for the
                // three right-hand blocks whose own defaults are 100.
                explorerLeftBlockWidth = GetWidth(explorerLeftBlockPackageStyle);
                explorerMediaBlockWidth = GetWidth(explorerMediaBlockPackageStyle);
                explorerTranslationsBlockWidth = GetWidth(explorerTranslationsBlockPackageStyle);
                explorerPhrasesBlockWidth = GetWidth(explorerPhrasesBlockPackageStyle);

                // Uses the same pattern as the div loop, keyed on class only. PT and PF spans also
                // carry explorerPStyle but are not matched, so only the span with class "P"
                // restores it. If several spans share a class, the last in document order wins.
                XmlNodeList listSpanNodes = doc.GetElementsByTagName("span");
                foreach (XmlNode span in listSpanNodes) {
                    foreach (XmlAttribute attrib in span.Attributes) {
                        if (attrib.Name == "class" && attrib.Value == "S") {
                            foreach (XmlAttribute item in span.Attributes) {
                                if (item.Name == "style") {
                                    explorerSStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "class" && attrib.Value == "P") {
                            foreach (XmlAttribute item in span.Attributes) {
                                if (item.Name == "style") {
                                    explorerPStyle = item.Value;
                                }
                            }
                        }
                        if (attrib.Name == "class" && attrib.Value == "F") {
                            foreach (XmlAttribute item in span.Attributes) {
                                if (item.Name == "style") {
                                    explorerFStyle = item.Value;
                                }
                            }
                        }
                    }
                }
                // Font colours are derived only after all spans are read, for the same reason as
                // the div-based values above.
                explorerSFontColor = GetFontColor(explorerSStyle);
                explorerPFontColor = GetFontColor(explorerPStyle);
                explorerFFontColor = GetFontColor(explorerFStyle);

            } catch (XmlException) {
                // The message text and caption come from resource strings, and the file path is
                // appended through the {0} placeholder.
                MessageBox.Show(String.Format(CultureInfo.CurrentCulture, RalsaVel.Properties.Messages.mInvalidFileStylesheetLong + " {0}", filePath), RalsaVel.Properties.Messages.mInvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (IOException) {
                // nop
            }
        }

        /// <summary>
        /// Builds a Font from up to four declarations, each used only when it matches exactly once.
        /// Otherwise the family falls back to MbeSettings.DefaultFont's name, the size to
        /// MbeSettings.DefaultFontSize, and the style to Regular. Example: "font-family:Times New
        /// Roman;font-size:12pt;color:#000000;..." yields Times New Roman, 12, Regular.
        /// </summary>
        private static Font GetFont(string styleString)
        {
            MatchCollection mc = Regex.Matches(styleString, "font-family:(.[^;]+);");
            FontFamily ff;
            if (mc.Count == 1) {
                // Splitting "font-family:Times New Roman;" on colon and semicolon gives
                // ["font-family", "Times New Roman", ""], so index 1 is the value; Trim drops any
                // surrounding spaces.
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                ff = new FontFamily(str[1].Trim());
            } else {
                ff = new FontFamily(MbeSettings.DefaultFont.Name);
            }

            mc = Regex.Matches(styleString, "font-size:(.[^;]+);");
            float fs;
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                // Pulls the leading number out of the value: "18pt" gives "18" and "10,5pt" gives
                // "10,5". The comma is turned into a dot and the result is parsed with the
                // invariant culture, giving 10.5 under any current culture. Units are ignored, so
                // a value like "100%" would be read as 100.
                mc = Regex.Matches(str[1], @"(([0-9]+)([.,]{0,1})([0-9]*))");
                try {
                    string strng = mc[0].ToString().Replace(',', '.');
                    fs = float.Parse(strng, CultureInfo.InvariantCulture);
                } catch (FormatException) {
                    fs = MbeSettings.DefaultFontSize;
                }
            } else {
                fs = MbeSettings.DefaultFontSize;
            }

            mc = Regex.Matches(styleString, "font-style:(.[^;]+);");
            FontStyle fstl;
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                // Only a value equal to "italic", ignoring case, selects Italic; any other
                // font-style value keeps Regular.
                if (String.Compare(str[1], "italic", true, CultureInfo.CurrentCulture) == 0) {
                    fstl = FontStyle.Italic;
                } else {
                    fstl = FontStyle.Regular;
                }
            } else {
                fstl = FontStyle.Regular;
            }

            mc = Regex.Matches(styleString, "font-weight:(.[^;]+);");
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                if (String.Compare(str[1], "bold", true, CultureInfo.CurrentCulture) == 0) {
                    // Bold is ORed onto the style chosen above, so italic plus bold gives
                    // FontStyle.Italic | FontStyle.Bold.
                    fstl |= FontStyle.Bold;
                }
            }

            return new Font(ff, fs, fstl);
        }

        /// <summary>
        /// Until a load runs, both fonts use the generic sans-serif family at the default size,
        /// whatever family the style strings name.
        /// </summary>
        private Font explorerBodyFont = new Font(FontFamily.GenericSansSerif, MbeSettings.DefaultFontSize);
        private Font explorerHInnerFont = new Font(FontFamily.GenericSansSerif, MbeSettings.DefaultFontSize);

        /// <summary>
        /// A value starting with '#' is handed to Utility.HexToColor without the '#'. Anything else
        /// goes to Color.FromName, which takes names such as "white" or "darkgreen". A style with
        /// no single color declaration yields Color.Black. Example: "color:#EE00EE;" passes
        /// "EE00EE".
        /// </summary>
        private static Color GetFontColor(string styleString)
        {
            MatchCollection mc;
            Color color = new Color();
            mc = Regex.Matches(styleString, "color:(.[^;]+);");
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                color = str[1].StartsWith("#", StringComparison.Ordinal) ? Utility.HexToColor(str[1].Remove(0, 1)) : Color.FromName(str[1]);
            } else {
                color = Color.Black;
            }
            return color;
        }
        /// <summary>
        /// Mirrors GetFontColor for the background shorthand. A style without a background
        /// declaration, such as the empty default P style, also resolves to Color.Black.
        /// </summary>
        private static Color GetBgColor(string styleString)
        {
            MatchCollection mc;
            Color color = new Color();
            mc = Regex.Matches(styleString, "background:(.[^;]+);");
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                color = str[1].StartsWith("#", StringComparison.Ordinal) ? Utility.HexToColor(str[1].Remove(0, 1)) : Color.FromName(str[1]);
            } else {
                color = Color.Black;
            }
            return color;
        }
        /// <summary>
        /// Reads a percentage width into a byte. A missing or repeated declaration returns 68, the
        /// left block's default. Example: "width:100%;margin:0px..." splits to "100%"; TrimEnd
        /// removes the percent sign and byte.Parse gives 100. The value must be a whole number from
        /// 0 to 255.
        /// </summary>
        private static byte GetWidth(string styleString)
        {
            MatchCollection mc;
            mc = Regex.Matches(styleString, "width:(.[^;]+);");
            byte width = 68;
            if (mc.Count == 1) {
                string[] str = Regex.Split(mc[0].ToString(), "[:;]");
                string value = str[1].TrimEnd('%');
                width = byte.Parse(value, CultureInfo.CurrentCulture);
            } else {
                // nop - default values are used
            }
            return width;
        }

        #endregion

        #region Default stylesheet

        /// <summary>
        /// These defaults are used until a load replaces some of them. Each string is a run of CSS
        /// declarations, each ending in a semicolon, which the regex helpers depend on: a final
        /// declaration without its semicolon is not matched.
        /// </summary>
        private string explorerBodyStyle = "font-family:Times New Roman;font-size:12pt;color:#000000;background:#ffffff;width:100%;";
        private Color explorerBodyFontColor = new Color();
        private Color explorerBodyBgColor = new Color();

        /// <summary>
        /// The top block spans the full width. The left package floats left at 68% and pairs with
        /// the right package floated right at 30%, leaving 2% between the two columns.
        /// </summary>
        private string explorerTopBlockPackageStyle = "width:100%;margin:0px 0px 0px 0x;"; private string explorerLeftBlockPackageStyle = "width:68%;margin:0;float:left;";
        /// <summary>
        /// Matches the 68% in the left package string; only a load brings the two back into step
        /// after either changes.
        /// </summary>
        private byte explorerLeftBlockWidth = 68;
        private string explorerTopBlockInnerStyle = "";
        private string explorerLeftBlockInnerStyle = "";
        private string explorerRightBlockPackageStyle = "width:30%;margin:0;float:right;";
        private string explorerRightBlockInnerStyle = "";

        /// <summary>
        /// Each right-hand block has an outer package with a dark background and 2px padding, and
        /// an inner div with a lighter background and a 2px top margin. The dark colour therefore
        /// shows as a frame around the inner div and behind the title.
        /// </summary>
        private string explorerMediaBlockPackageStyle = "width:100%;margin:0px 0px 15px 0px;padding:2px;background:#00004d;";
        private byte explorerMediaBlockWidth = 100;
        private string explorerMediaBlockInnerStyle = "margin:2px 0px 0px 0px;padding:2px;background:#d9e7ff;";

        private string explorerTranslationsBlockPackageStyle = "width:100%;margin:0px 0px 15px 0px;padding:2px;background:#ff8000;";
        private byte explorerTranslationsBlockWidth = 100;
        private string explorerTranslationsBlockInnerStyle = "margin:2px 0px 0px 0px;padding:2px;background:#ffecd9;";
        private string explorerUlStyle = "margin:0px 0px 0px 20px;padding:0px;";

        private string explorerPhrasesBlockPackageStyle = "width:100%;margin:0px 0px 15px 0px;padding:2px;background:#408080;";
        private byte explorerPhrasesBlockWidth = 100;
        private string explorerPhrasesBlockInnerStyle = "margin:2px 0px 0px 0px;padding:2px;background:#f4ffed;";

        /// <summary>
        /// Each title's text colour equals its block's inner background: #d9e7ff for media, #ffecd9
        /// for translations and #f4ffed for phrases.
        /// </summary>
        private string explorerMediaTitleStyle = "margin-left:1px; font-size: 100%;font-weight:bold;color:#d9e7ff;";
        private string explorerTranslationsTitleStyle = "margin-left:1px; font-size: 100%;font-weight:bold; color:#ffecd9;";
        private string explorerPhrasesTitleStyle = "margin-left:1px; font-size: 100%;font-weight:bold; color:#f4ffed;";
        /// <summary>
        /// P-BLOCK entries and their markers use the translations package colour #ff8000; F-BLOCK
        /// entries use the phrases colour #408080.
        /// </summary>
        private string explorerPBlockStyle = "font-size:100%; color:#ff8000;";
        private string explorerPBlockLiStyle = "color:#ff8000;";
        private string explorerFBlockStyle = "font-size:100%; color:#408080;";
        private string explorerFBlockLiStyle = "color:#408080;";

        /// <summary>
        /// Marked backgrounds and borders reuse block colours: P-MARKED uses the translations pair,
        /// while F-MARKED and TI-MARKED use the media pair.
        /// </summary>
        private string explorerPMarkedStyle = "background:#ffecd9;border: 1px solid #ff8000;";
        private string explorerFMarkedStyle = "background:#d9e7ff;border: 1px solid #00004d;";
        private string explorerTIMarkedStyle = "background:#d9e7ff;border: 1px solid #00004d;";

        private string explorerIStyle = "margin:0px 5px 0px 0px;";
        private string explorerAStyle = "margin:0px 5px 0px 0px;";
        private string explorerCStyle = "margin:0px 5px 0px 0px;";

        /// <summary>
        /// Source of the two colours derived at load from an I-Inner div. Neither save method
        /// writes this string into a sheet.
        /// </summary>
        private string explorerIInnerStyle = "font-size: 100%;margin-left:2px;padding:0.3em; color:white;";

        /// <summary>
        /// Used for the single p in the top block, the left block and the mini body. It has no
        /// property and is not reloaded.
        /// </summary>
        private string explorerParaghraphStyle = "background:none;padding:0.3em;margin-bottom:0.3em;font-size:100%;";

        private Color explorerMmFontColor = new Color();
        private Color explorerMmBgColor = new Color();

        /// <summary>
        /// Style of the outer div around each H heading in the explorer sheet; it gives 15px of
        /// space below the heading.
        /// </summary>
        private string explorerHPackageStyle = "margin-bottom:15px;";

        private string explorerHInnerStyle = "font-size:18pt;margin-left:2px;padding:0.3em;color:white;background:#00004d;";
        private Color explorerHInnerFontColor = new Color();
        private Color explorerHInnerBgColor = new Color();

        private string explorerH2Style = "font-weight:bold;color:#060f67;";
        /// <summary>
        /// The family name is wrapped in single quotes so it fits inside the double-quoted style
        /// attribute the writer emits.
        /// </summary>
        private string explorerVStyle = "font-size:100%;font-family:'Ipa-Samd Uclphon1 SILDoulosL';";

        /// <summary>
        /// S and R share the same default: 80% size in black.
        /// </summary>
        private string explorerSStyle = "font-size:80%;color:#000000;";
        private Color explorerSFontColor = new Color();
        private string explorerRStyle = "font-size:80%;color:#000000;";
        private string explorerZStyle = "font-style:italic;";
        private string explorerAPStyle = "color:blue;";
        private string explorerATStyle = "font-style:italic;color:blue;";
        private string explorerTNStyle = "color:#EE00EE;";
        private string explorerTVStyle = "font-style:italic;color:#EE00EE;";
        private string explorerUStyle = "font-style:italic;";
        private string explorerOStyle = "font-style:italic;";
        /// <summary>
        /// Empty by default, so P, PT and PF spans are written with an empty style attribute and
        /// inherit the body style.
        /// </summary>
        private string explorerPStyle = "";
        private Color explorerH2TiFontColor = new Color();
        private Color explorerPFontColor = new Color();
        private string explorerFStyle = "font-style:italic;color:darkgreen;";
        private Color explorerFFontColor = new Color();
        private string explorerGNStyle = "color:red;";
        private string explorerGTStyle = "font-weight:bold;color:red;";
        private string explorerGKStyle = "font-style:italic;color:red;";
        private string explorerGTKStyle = "font-style:italic;font-weight:bold;color:red;";
        private string explorerXStyle = "font-weight:bold;";
        private string explorerTStyle = "font-weight:bold;color:#060f67;";
        private string explorerDStyle = "color:#000000;";
        /// <summary>
        /// Uses the same single-quote convention as the V style for a family name containing
        /// spaces.
        /// </summary>
        private string explorerKPStyle = "font-size:100%;font-family:'Times Akc CE';";
        private string explorerDPStyle = "text-decoration:underline;";

        #endregion

    }
}

/*
 * Reads a book licence file and returns its contents as LicenseData. If the file exists,
 * CryptoLib.CryptoHelp.DecryptFile decrypts it with a fixed key into a reader, and the first three
 * lines are taken as EAN, date-time and registered-to text. A LicenseData is built only when that
 * EAN equals MbeSettings.CdEan. A missing file, a different EAN or one of the caught exceptions
 * gives null.
 */
namespace RalsaVel.Data
{
    using System;
    using System.IO;
    using MultiBankExplorer.Data;

    /// <summary>
    /// Decrypts the licence data of the books.
    /// </summary>
    internal class DataDecrypt
    {
        /// <summary>
        /// Initializes a new instance of the DataDecrypt class.
        /// </summary>
        private DataDecrypt()
        {
        }

        /// <summary>
        /// Decrypts license file.
        /// </summary>
        /// <param name="bookLicenceFilePath">Full path to the licence file</param>
        /// <returns>License data</returns>
        internal static LicenseData DecryptBookLicenceFile(string bookLicenceFilePath)
        {
            // Stays null unless the file exists, decryption and reading succeed and the EAN
            // matches, so every failure path reaches the single return with null.
            LicenseData licenseData = null;

            FileInfo licenceInfo = new FileInfo(bookLicenceFilePath);
            if (licenceInfo.Exists)
            {
                try
                {
                    StreamReader sr = CryptoLib.CryptoHelp.DecryptFile(bookLicenceFilePath, "LICENCE_FILE_KEY_PLACEHOLDER");

                    // The three values are read in fixed line order; ReadLine gives null past the
                    // end of the stream, so a file with fewer than three lines leaves the later
                    // values null.
                    string cDEan1 = sr.ReadLine();
                    string cDDateTime1 = sr.ReadLine();
                    string cDRegisteredTo1 = sr.ReadLine();

                    // Only the EAN is checked here; the date-time and registered-to lines are
                    // passed to LicenseData unexamined.
                    if (cDEan1 == MbeSettings.CdEan)
                    {
                        licenseData = new LicenseData(cDEan1, cDDateTime1, cDRegisteredTo1);
                    }

                    // The underlying stream and then the reader are closed once the lines are
                    // read, whether or not the EAN matched.
                    sr.BaseStream.Close();
                    sr.Close();
                }
                catch (NullReferenceException)
                {
                    // Each caught exception is only written to debug output with its type name,
                    // and the method goes on to return null.
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: NullReferenceException"));
                }
                catch (ArgumentNullException)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: ArgumentNullException"));
                }
                catch (ArgumentException)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: ArgumentException"));
                }
                catch (IOException)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: IOException"));
                }
                catch (OutOfMemoryException)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: OutOfMemoryException"));
                }
                catch (FormatException)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "DataDecrypt.DecryptBookLicenceFile(string bookLicenceFilePath) \r\nException: FormatException"));
                }
            }

            return licenseData;
        }
    }
}

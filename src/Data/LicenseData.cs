namespace MultiBankExplorer.Data
{
    /// <summary>
    /// The data of a licence file: the EAN of the product, its id (date and time) and whom it is registered to.
    /// </summary>
    internal class LicenseData
    {
        private string ean;
        private string id;
        private string name;

        internal LicenseData(string ean, string id, string name)
        {
            this.ean = ean;
            this.id = id;
            this.name = name;
        }

        internal string Ean
        {
            get { return this.ean; }
        }

        internal string Id
        {
            get { return this.id; }
        }

        internal string Name
        {
            get { return this.name; }
        }
    }
}

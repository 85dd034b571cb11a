namespace Formula.Services.Platform.Sts.Data
{
    using System;
    using System.Xml;

    /// <summary>
    /// License information about account.
    /// </summary>
    public class License
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="License" /> class.
        /// </summary>
        public License()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="License"/> class.
        /// </summary>
        /// <param name="root">Root source node.</param>
        public License(XmlNode root)
            : this()
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            // Elements other than LicenseId and Activation are skipped, and a missing element
            // leaves its property at 0 or false.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "LicenseId")
                {
                    // long.Parse throws on an empty, non-numeric or out-of-range value, so a bad
                    // LicenseId fails the whole construction instead of defaulting.
                    this.LicenseId = long.Parse(node.InnerText);
                }
                else if (node.Name == "Activation")
                {
                    // bool.Parse accepts only "True" or "False" in any letter case, with
                    // surrounding whitespace; "1" or "0" throws FormatException.
                    this.Activation = bool.Parse(node.InnerText);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets license id.
        /// </summary>
        /// <value>License id.</value>
        public long LicenseId
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets a value indicating whether license is activated at particular time.
        /// </summary>
        /// <value>License activation status.</value>
        public bool Activation
        {
            get;
            protected set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Determination of equality to the reference object.
        /// </summary>
        /// <param name="obj">Reference object for comparison.</param>
        /// <returns>Returns TRUE in case if both of objects are equal, FALSE otherwise.</returns>
        public override bool Equals(object obj)
        {
            License entity = obj as License;
            if (entity == null)
            {
                return false;
            }

            // Equality uses both fields, so the same id with a different activation state compares
            // unequal.
            return this.LicenseId == entity.LicenseId && this.Activation == entity.Activation;
        }

        /// <summary>
        /// Gets the hash code representation of this instance.
        /// </summary>
        /// <returns>Returns hashcode.</returns>
        public override int GetHashCode()
        {
            // The cast keeps only the low 32 bits of the id, e.g. ids 1 and 4294967297 hash alike;
            // equal objects still share a hash, as Equals requires.
            return this.Activation.GetHashCode() ^ (int)this.LicenseId;
        }

        /// <summary>
        /// Gets the string representation of the instance.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            return string.Format("[License: LicenseId={0}, Activation={1}]", this.LicenseId, this.Activation);
        }
        #endregion
    }
}

namespace Formula.Services.Platform.Sts.Data
{
    using System;
    using System.Xml;

    /// <summary>
    /// Represents migration data read from an XML node.
    /// </summary>
    public class MigrationContext
    {
        #region Constants
        private const string MigrationRequiredNodeName = "MigrationRequired";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationContext"/> class.
        /// </summary>
        /// <param name="root">An XML source node.</param>
        public MigrationContext(XmlNode root)
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            foreach (XmlNode node in root.ChildNodes)
            {
                // Names compare case-sensitively, and if the element appears more than once the
                // last one wins.
                if (node.Name == MigrationContext.MigrationRequiredNodeName)
                {
                    int val;
                    // An unparsable or out-of-range value becomes 0, the same as when the element
                    // is missing, so 0 cannot tell absence from bad input.
                    this.MigrationRequired = int.TryParse(node.InnerText, out val) ? val : 0;
                }
            }
        }

        /// <summary>
        /// Gets the migration required value.
        /// </summary>
        /// <value>The parsed value, or 0 if it could not be read.</value>
        public int MigrationRequired
        {
            get;
            protected set;
        }
    }
}

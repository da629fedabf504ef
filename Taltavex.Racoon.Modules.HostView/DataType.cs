using Taltavex.Racoon.Modules.HostView.Contracts;

namespace Taltavex.Racoon.Modules.HostView
{
    /// <summary>
    /// A Class to Specify the Sortable Data Type.
    /// </summary>
    public class DataType : IDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataType"/> class.
        /// </summary>
        public DataType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataType"/> class.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="version">The version.</param>
        public DataType(int format, int version)
        {
            // Any int is stored as given, with no range check, so negative values also print as
            // they are.
            Format = format;
            Version = version;
        }

        #region IDataType Members

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        public int Format { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public int Version { get; set; }

        #endregion


        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Prints format then version joined by a dot, for example format 3 and version 2 give
            // "3.2"; the default constructor gives "0.0".
            return string.Format("{0}.{1}", Format, Version);
        }
    }
}

/*
 * A settable list of file path strings, with no behaviour of its own.
 */
using System.Collections.Generic;

namespace Taltavex.Racoon.Data.FileManager
{
    public class TempFileRepository
    {
        #region Public Properties

        public List<string> FilePaths { get; set; }

        #endregion Public Properties
    }
}

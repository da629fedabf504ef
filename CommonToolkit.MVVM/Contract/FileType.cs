/*
 * Builds the filter string used by Win32 file dialogs from named groups of extensions. Each
 * FileType renders its own name and patterns pair, and CreateDialogFilter joins those pairs in
 * order.
 */
using System.Collections.Generic;
using System.Linq;

namespace CommonToolkit.MVVM.Contract
{
    public class FileType
    {
        public FileType(string formatName, IEnumerable<string> extensions, object tag)
        {
            FormatName = formatName;
            Extensions = extensions;
            Tag = tag;
        }

        public string FormatName { get; private set; }
        public IEnumerable<string> Extensions { get; private set; }
        public object Tag { get; private set; }

        private string CreateFilter()
        {
            var wildcards =
                from extension in Extensions
                select string.Format("*.{0}", extension);

            var wildcard = string.Join(";", wildcards);

            // Example: name "Images" with extensions png and jpg gives "Images|*.png;*.jpg".
            // Extensions are given without the dot, because the "*." is added here.
            return string.Format("{0}|{1}", FormatName, wildcard);
        }

        public static string CreateDialogFilter(IEnumerable<FileType> fileTypes)
        {
            var filters = new List<string>();

            foreach (var fileType in fileTypes)
            {
                filters.Add(fileType.CreateFilter());
            }

            // Pairs use the same bar as their inner separator, so two types give "A|*.a|B|*.b". An
            // empty sequence yields an empty string.
            return string.Join("|", filters);
        }
    }
}

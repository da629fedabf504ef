/*
 * Holds a format and version pair as a plain class.
 */
namespace Taltavex.Racoon.Modules.Contract {
    public class DataType {
        public int Format { get; set; }
        public int Version { get; set; }

        public override string ToString() {
            // A Format of 2 with Version 5 renders as "2:5".
            return string.Format("{0}:{1}", Format, Version);
        }
    }
}

// Stand-in for the Extended WPF Toolkit 1.x, which is not served here: a plain text box where
// the toolkit has a numeric spinner; the project sets none of its members.
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DecimalUpDown : TextBox
    {
    }
}

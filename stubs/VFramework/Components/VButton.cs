// Stand-in for VFramework, the maker's own framework, which can't be had: its button.
using System.Windows.Forms;

namespace VFramework.Components
{
    public class VButton : Button
    {
    }
}

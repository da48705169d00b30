/*
 * Hosts an otherwise empty user control with only font-based auto scaling.
 */
using System.Windows.Forms;

namespace DorreLia.UserControls
{
    public partial class ucUserInputNotes : UserControl
    {
        public ucUserInputNotes()
        {
            InitializeComponent();
        }
    }
}

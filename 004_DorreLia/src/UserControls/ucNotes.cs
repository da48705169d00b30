/*
 * Empty user control; its constructor runs only the designer setup.
 */
using System.Windows.Forms;

namespace DorreLia.UserControls
{
    public partial class ucNotes : UserControl
    {
        public ucNotes()
        {
            InitializeComponent();

        }
    }
}

/*
 * An empty user control; its constructor only builds designer components.
 */
namespace DorreLia.UserControls
{
    using System.Windows.Forms;

    public partial class ucQuiz : UserControl
    {
        public ucQuiz()
        {
            InitializeComponent();
        }
    }
}

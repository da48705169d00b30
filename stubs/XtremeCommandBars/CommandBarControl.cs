// Stand-in for the toolbar ActiveX control object (one button or label on a command bar), as the
// program and 006's interop members use it. No COM object here: it is backed by a WinForms
// ToolStrip item, and clicking a button makes the AxCommandBars holding the bar raise Execute
// with this control.
using System.Windows.Forms;

namespace XtremeCommandBars
{
    public class CommandBarControl
    {
        private ToolStripSeparator groupSeparator;

        internal CommandBarControl(XTPControlType type, int id, string caption)
        {
            Id = id;
            Item = type == XTPControlType.xtpControlLabel ? (ToolStripItem)new ToolStripLabel(caption) : new ToolStripButton(caption);
            Item.Tag = this;
        }

        /// <summary>
        /// The WinForms item that shows the control; its Tag is this control.
        /// </summary>
        internal ToolStripItem Item { get; }

        public int Id { get; }

        public string DescriptionText { get; set; }

        /// <summary>
        /// A group starts with a separator in front of the control.
        /// </summary>
        public bool BeginGroup
        {
            get { return groupSeparator != null; }
            set
            {
                if (value == BeginGroup)
                    return;
                ToolStrip bar = Item.Owner;
                if (value)
                {
                    groupSeparator = new ToolStripSeparator();
                    bar.Items.Insert(bar.Items.IndexOf(Item), groupSeparator);
                }
                else
                {
                    bar.Items.Remove(groupSeparator);
                    groupSeparator = null;
                }
            }
        }

        /// <summary>
        /// Only buttons show a checked state; a label stays unchecked.
        /// </summary>
        public bool Checked
        {
            get { return (Item as ToolStripButton)?.Checked ?? false; }
            set
            {
                if (Item is ToolStripButton button)
                    button.Checked = value;
            }
        }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }
    }
}

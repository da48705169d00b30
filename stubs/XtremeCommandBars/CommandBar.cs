// Stand-in for the toolbar ActiveX command bar and its control collection. No COM object here:
// a command bar is a WinForms ToolStrip that AxCommandBars creates and holds.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace XtremeCommandBars
{
    public class CommandBar : ToolStrip
    {
        internal CommandBar(string name)
        {
            Text = name;
            Dock = DockStyle.Top;
            Controls = new CommandBarControls(this);
        }

        public new CommandBarControls Controls { get; }

        // The bars cannot be closed or customised here; the values are only kept.
        public bool Closeable { get; set; }
        public bool Customizable { get; set; }

        /// <summary>
        /// The expand button is the ToolStrip's overflow button.
        /// </summary>
        public bool ShowExpandButton
        {
            get { return CanOverflow; }
            set { CanOverflow = value; }
        }

        public bool ShowGripper
        {
            get { return GripStyle == ToolStripGripStyle.Visible; }
            set { GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
        }

        /// <summary>
        /// Finds the control of this bar whose Id is Id (any number type); Type, Visible and
        /// Recursive are not looked at. Null when no control has that Id.
        /// </summary>
        public CommandBarControl FindControl([Optional] object Type, [Optional] object Id, [Optional] object Visible, [Optional] object Recursive)
        {
            int id = Convert.ToInt32(Id);
            foreach (ToolStripItem item in Items)
            {
                if (item.Tag is CommandBarControl control && control.Id == id)
                    return control;
            }
            return null;
        }
    }

    public class CommandBarControls
    {
        private readonly ToolStrip bar;

        internal CommandBarControls(ToolStrip bar)
        {
            this.bar = bar;
        }

        /// <summary>
        /// Adds a button (or a label for xtpControlLabel) at the end of the bar. Before and
        /// Temporary are not looked at.
        /// </summary>
        public CommandBarControl Add(XTPControlType Type, int Id, string Caption, [Optional] object Before, [Optional] object Temporary)
        {
            CommandBarControl control = new CommandBarControl(Type, Id, Caption);
            bar.Items.Add(control.Item);
            return control;
        }
    }
}

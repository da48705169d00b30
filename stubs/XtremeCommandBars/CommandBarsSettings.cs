// Stand-in for the toolbar ActiveX's options, key bindings, icon collection, global settings and
// visual themes, as the program sets them on AxCommandBars. No COM object here: plain classes
// that AxCommandBars reads (the update timer, the key bindings); the other values are only kept.
using System.Collections.Generic;
using System.Windows.Forms;

namespace XtremeCommandBars
{
    public class CommandBarsOptions
    {
        /// <summary>
        /// Ticks every UpdatePeriod ms; AxCommandBars raises UpdateEvent for every control on each
        /// tick. It starts at 100 ms, the period the program names for a shown exam.
        /// </summary>
        internal readonly Timer UpdateTimer = new Timer { Interval = 100, Enabled = true };

        public int UpdatePeriod
        {
            get { return UpdateTimer.Interval; }
            set { UpdateTimer.Interval = value; }
        }

        public bool LargeIcons { get; set; }
        public bool ShowTextBelowIcons { get; set; }
        public bool IconsWithShadow { get; set; }
        public bool ShowExpandButtonAlways { get; set; }
        public bool ToolBarScreenTips { get; set; }
        public bool ToolBarAccelTips { get; set; }
        public bool ShowPopupBarToolTips { get; set; }
        public bool FloatToolbarsByDoubleClick { get; set; }
        public bool UseDisabledIcons { get; set; }
        public bool AlwaysShowFullMenus { get; set; }

        /// <summary>
        /// The bars show text only, so there is no icon size to set.
        /// </summary>
        public void SetIconSize(bool LargeIcons, int cx, int cy)
        {
        }

        /// <summary>
        /// Hidden commands belong to menus, and there are no menus here.
        /// </summary>
        public void AddHiddenCommand(int Id)
        {
        }
    }

    public class KeyBindings
    {
        private readonly List<(int fVirt, int key, int id)> bindings = new List<(int fVirt, int key, int id)>();

        /// <summary>
        /// Binds a key to the command Id. fVirt holds the modifier flags (8 is Control) and key the
        /// character code of the key ('B', '+').
        /// </summary>
        public void Add(int fVirt, int key, int id)
        {
            bindings.Add((fVirt, key, id));
        }

        internal bool TryFind(int fVirt, int key, out int id)
        {
            foreach (var binding in bindings)
            {
                if (binding.fVirt == fVirt && binding.key == key)
                {
                    id = binding.id;
                    return true;
                }
            }
            id = 0;
            return false;
        }
    }

    /// <summary>
    /// The image manager's icons. The program loads none (its OcxState is empty), so the
    /// collection is empty.
    /// </summary>
    public class ImageManagerIcons
    {
    }

    /// <summary>
    /// The licence string is kept and never checked.
    /// </summary>
    public class CommandBarsGlobalSettingsClass
    {
        public string License { get; set; }
    }

    public enum XTPVisualTheme
    {
        xtpThemeOffice2003 = 0,
    }
}

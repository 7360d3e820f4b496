// Stand-in for DevExpress WinForms (DevExpress.LookAndFeel, .LookAndFeel.Helpers, DevExpress.Skins,
// DevExpress.UserSkins): small working replacement on System.Windows.Forms, only the members
// AkteImporter uses. Skins do not exist here: the look-and-feel objects only hold their settings.

using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings of a control or message box; a plain holder.</summary>
    public class UserLookAndFeel
    {
        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }

        /// <summary>The object the settings belong to; a Control owner is used as dialog owner.</summary>
        internal object Owner { get; }

        public string SkinName { get; set; } = "DevExpress Style";

        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>The settings actually in force: these, as there is no default skin chain here.</summary>
        public UserLookAndFeel ActiveLookAndFeel => this;
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged()
        {
        }
    }
}

namespace DevExpress.LookAndFeel.Helpers
{
    public class ControlUserLookAndFeel : UserLookAndFeel
    {
        public ControlUserLookAndFeel(Control owner)
            : base(owner)
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }

        public static void EnableMdiFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }
}

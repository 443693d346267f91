// Stand-in for the DevExpress application-wide parts: skins and XAF settings are plain stand-ins
// that change nothing; the bar button and dock panel are the Windows Forms tool strip button and
// group box; the splash screen manager shows one splash form at a time and passes commands to it.
using System;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.ExpressApp
{
    public enum FrameworkSettingsCompatibilityMode { Latest, v20_1 }

    public static class FrameworkSettings
    {
        public static FrameworkSettingsCompatibilityMode DefaultSettingsCompatibilityMode { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    public class BarButtonItem : ToolStripButton { }
}

namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : GroupBox { }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraEditors.XtraForm
    {
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public class SplashScreenManager
    {
        readonly SplashScreen form;

        SplashScreenManager(SplashScreen form) { this.form = form; }

        /// <summary>The manager of the splash screen on show, or null.</summary>
        public static SplashScreenManager Default { get; private set; }

        public static void ShowForm(SplashScreen form)
        {
            CloseForm();
            form.Show();
            Default = new SplashScreenManager(form);
        }

        public static void CloseForm()
        {
            Default?.form.Close();
            Default = null;
        }

        public void SendCommand(Enum cmd, object arg)
        {
            form.ProcessCommand(cmd, arg);
        }
    }
}

/*
 * Starts the desktop application: sets the DevExpress framework compatibility mode, visual styles
 * and bonus skins, then runs the main window, passing it the first command-line argument when one
 * is given.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using System;
using System.Windows.Forms;

namespace SmartView {
	static class Program {
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			DevExpress.ExpressApp.FrameworkSettings.DefaultSettingsCompatibilityMode = DevExpress.ExpressApp.FrameworkSettingsCompatibilityMode.v20_1;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			DevExpress.UserSkins.BonusSkins.Register();
			SkinManager.EnableFormSkins();
			if (args.Length == 0)
				Application.Run(new MainForm());
			else
				Application.Run(new MainForm(args[0]));
		}
	}
}

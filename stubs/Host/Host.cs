// Stand-in for the trading client that loads the plug-in: gets the rate-panel view from the
// object container and shows it in a window, its menu items in the menu bar.
using System;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.Plugin.Imp;

namespace Brivalin.Host
{
    static class Host
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            IPluginDevImpl view = SpringHelper.GetObject<IPluginDevImpl>("SyvalixCRatePanelGUI");
            Form window = new Form { Text = "Rate panel", Width = 1000, Height = 760 };
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { view.mnFile, view.mnEdit, view.mnView, view.mnTab });
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Controls.Add(menu);
            window.MainMenuStrip = menu;
            Application.Run(window);
        }
    }
}

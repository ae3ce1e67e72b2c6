/*
 * Empty window; its constructor only applies the designer-set title and scaling.
 */
using System.Windows.Forms;

namespace Brivalin.RN.Plugin.RatePanel
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}

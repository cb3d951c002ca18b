/*
 * An empty Windows Forms user control that only runs its designer initialization.
 */
using System.Windows.Forms;

namespace SOMViBlioSOM
{
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}

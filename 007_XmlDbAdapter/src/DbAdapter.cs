/*
 * Declares a Windows Forms user control with nothing beyond the inherited behaviour.
 */
using System.Windows.Forms;

namespace XmlDbAdapter {
    public class DbAdapter : UserControl {
        public DbAdapter() {
        }
    }
}

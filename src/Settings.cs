using System.Drawing;
using System.Windows.Forms;
using GarleRel.UserContros;

namespace GarleRel
{
    /// <summary>
    /// The main window: the dashboard and, below it, the status line that helper.AddToolstrip
    /// writes to.
    /// </summary>
    public class Settings : Form
    {
        public GeneralSettings generalSettings;
        public Label label1;

        public Settings()
        {
            generalSettings = new GeneralSettings();
            Size dashboardSize = generalSettings.Size;
            generalSettings.Dock = DockStyle.Fill;

            label1 = new Label();
            label1.Dock = DockStyle.Bottom;
            label1.Height = 22;
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Text = Program.ProductName + " is running. Looking for new scanned files...";

            Controls.Add(generalSettings);
            Controls.Add(label1);
            // The dashboard has scaled itself to the system font by now.
            ClientSize = new Size(dashboardSize.Width, dashboardSize.Height + label1.Height);
            Text = Program.ProductName;
        }
    }
}

/*
 * Builds a fixed-size About dialog in code, showing the running assembly's name and version with
 * an OK button that closes it.
 */
using System.Reflection;
using System.Windows.Forms;
using Krypton.Toolkit;

namespace AllInOneEmail
{
    public class FrmAbout : KryptonForm
    {
        public FrmAbout()
        {
            var name = Assembly.GetExecutingAssembly().GetName();
            this.Text = "About";
            this.ClientSize = new System.Drawing.Size(320, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // The version prints in its four parts, such as 1.2.0.0.
            this.Controls.Add(new KryptonLabel { Text = $"{name.Name} {name.Version}", Location = new System.Drawing.Point(20, 20) });
            // Because DialogResult is OK and the button is also the AcceptButton, clicking it or
            // pressing Enter closes a modal showing with that result.
            var ok = new KryptonButton { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(220, 85) };
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }
    }
}

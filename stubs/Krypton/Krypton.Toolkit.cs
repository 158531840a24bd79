// Stand-in for Krypton.Toolkit, which is not served: the controls the main window names, as plain
// Windows Forms controls, and a plain message box.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public class KryptonForm : Form { }
    public class KryptonPanel : Panel { }
    public class KryptonButton : Button { }
    public class KryptonLabel : Label { public KryptonLabel() { AutoSize = true; } }
    public class KryptonComboBox : ComboBox
    {
        public KryptonComboBox() { DropDownStyle = ComboBoxStyle.DropDownList; }

        /// <summary>
        /// The items as Krypton lists them: one it does not hold, null among them, is at -1.
        /// </summary>
        public new ItemList Items => new ItemList(base.Items);

        public class ItemList
        {
            private readonly ObjectCollection items;
            internal ItemList(ObjectCollection items) { this.items = items; }
            public int Count => items.Count;
            public object this[int index] => items[index];
            public int IndexOf(object item) => item == null ? -1 : items.IndexOf(item);
        }
    }
    public class KryptonNumericUpDown : NumericUpDown { }
    public class KryptonTextBox : TextBox { }
    public class KryptonGroupBox : GroupBox { }
    public class KryptonDataGridView : DataGridView { }
    public class KryptonBorderEdge : Label { public KryptonBorderEdge() { BorderStyle = BorderStyle.Fixed3D; Height = 2; } }
    public class KryptonManager : Component { }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            using (var box = new Form { Text = caption, Width = 420, Height = 170, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                box.Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(380, 60) });
                // Only YesNo gets two buttons; every other choice, such as OKCancel, shows one OK
                // button, unlike Krypton's box, which shows the buttons asked for.
                var answers = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
                for (int i = 0; i < answers.Length; i++)
                {
                    box.Controls.Add(new Button { Text = answers[i].ToString(), DialogResult = answers[i], Location = new Point(230 - 90 * (answers.Length - 1 - i) + 80, 90), Width = 80 });
                }
                return box.ShowDialog(owner);
            }
        }
    }
}

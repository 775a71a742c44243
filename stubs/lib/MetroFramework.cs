// Stand-in for the MetroFramework UI library (not served by any registry): only the button
// type that frmMain declares. It is a plain Windows Forms button.
namespace MetroFramework.Controls
{
    public class MetroButton : System.Windows.Forms.Button
    {
    }
}

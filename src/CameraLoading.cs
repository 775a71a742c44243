using System.Windows.Forms;

namespace WebCam
{
    /// <summary>The camera loading window that frmCameraSetting holds.</summary>
    public class CameraLoading : Form
    {
    }
}

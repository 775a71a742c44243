// Stand-in for Accusoft ImagXpress 10 (a commercial imaging ActiveX, not to be had here):
// frmCameraSetting.vid_class only declares a field of this type.
namespace AccusoftImagXpress10
{
    public class ImagXpress
    {
    }
}

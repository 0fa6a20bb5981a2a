// Stand-in for Interop.HWPenSignLib, the interop assembly of the HWPenSign ActiveX control, and for its
// signature pad: both are Windows hardware and COM and cannot be had here. On Windows the real assembly takes its place.
namespace HWPenSignLib {
    using System;
    
    public interface _DHWPenSign {
        int HWSetFilePath(object path);
        int HWSaveFile();
        int HWClearPenSign();
        int HWSetBkColor(uint color);
        string HWGetBase64Stream(int flag);
        int HWSetCtlFrame(int linewidth, uint color);
        int HWSwitchMonitor(int mode, int ctlapp);
        int HWLoadImage(object pathBackImage);
        int HWSetPenMode(int flag);
        int HWSetPenWidth(int penWidth);
        int HWSetPenColor(uint color);
        int HWInitialize();
        int HWFinalize();
        int HWSetExtWndHandle(int hWndHandle);
        int HWIsNeedSave();
        int HWLoadBase64Stream(object stream);
    }
    public interface _DHWPenSignEvents {
        void PenModeChange(int flag);
        void PenWidthChange(int penWidth);
    }
}

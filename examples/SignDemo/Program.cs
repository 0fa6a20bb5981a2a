/*
 * Builds a signature control around a pad object and routes the pad's events to the control so
 * that its PenModeChange and PenWidthChange handlers print. It then sets the pen and appearance,
 * draws two strokes on the pad, and saves the signature to the path given as the first argument,
 * or to signature.png when there is none. Finally it prints the save state and the Base64 length.
 */
namespace SignDemo {
    using System;
    using System.Drawing;
    using System.Reflection;
    using AxHWPenSignLib;
    using HWPenSignLib;
    
    public static class Program {
        public static void Main(string[] args) {
            string path = args.Length > 0 ? args[0] : "signature.png";
            AxHWPenSign control = new AxHWPenSign();
            HWPenSign pad = new HWPenSign();
            // Mono's AxHost cannot create the ActiveX control, so this does AxHost's part by hand.
            typeof(AxHWPenSign).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, pad);
            // The pad's events reach the control's handlers only through this multicaster, and the
            // handlers must be attached before the calls that raise those events.
            pad.Advise(new AxHWPenSignEventMulticaster(control));
            control.PenModeChange += (sender, e) => Console.WriteLine("PenModeChange: " + e.flag);
            control.PenWidthChange += (sender, e) => Console.WriteLine("PenWidthChange: " + e.penWidth);
            control.HWInitialize();
            // Colours are OLE values with red in the low byte, so 0xFF0000 gives a blue pen and
            // 0x808080 gives a grey frame.
            control.HWSetPenColor(0xFF0000);
            control.HWSetPenWidth(3);
            control.HWSetPenMode(1);
            control.HWSetBkColor(0xFFFFFF);
            control.HWSetCtlFrame(2, 0x808080);
            // Strokes count only after HWInitialize has opened the pad; strokes made before it are
            // dropped.
            pad.PenStroke(new Point(40, 150), new Point(120, 50), new Point(200, 150));
            pad.PenStroke(new Point(220, 100), new Point(360, 100));
            // Prints 1 while strokes are unsaved, and 0 after a successful HWSaveFile.
            Console.WriteLine("HWIsNeedSave: " + control.HWIsNeedSave());
            control.HWSetFilePath(path);
            Console.WriteLine("HWSaveFile: " + control.HWSaveFile());
            Console.WriteLine("HWIsNeedSave: " + control.HWIsNeedSave());
            Console.WriteLine("HWGetBase64Stream length: " + control.HWGetBase64Stream(0).Length);
            control.HWFinalize();
        }
    }
}

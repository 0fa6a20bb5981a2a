// Stand-in for Interop.HWPenSignLib, the interop assembly of the HWPenSign ActiveX control, and for its
// signature pad: both are Windows hardware and COM and cannot be had here. On Windows the real assembly takes its place.
namespace HWPenSignLib {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    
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
    public class HWPenSign : _DHWPenSign {
        private const int Width = 400;
        private const int Height = 200;
        private Bitmap strokes = new Bitmap(Width, Height);
        private Image backImage;
        private Color bkColor = Color.White;
        private Color penColor = Color.Black;
        private int penWidth = 1;
        private int penMode;
        private int frameWidth;
        private Color frameColor;
        private string filePath;
        private bool open;
        private bool needSave;
        private int monitorMode;
        private int monitorCtlApp;
        private int extWndHandle;
        private _DHWPenSignEvents sink;
        
        public void Advise(_DHWPenSignEvents sink) {
            this.sink = sink;
        }
        
        public void PenStroke(params Point[] points) {
            if (!this.open) {
                return;
            }
            using (Graphics g = Graphics.FromImage(this.strokes))
            using (Pen pen = new Pen(this.penColor, this.penWidth)) {
                g.DrawLines(pen, points);
            }
            this.needSave = true;
        }
        
        public int HWInitialize() {
            this.open = true;
            return 0;
        }
        
        public int HWFinalize() {
            this.open = false;
            return 0;
        }
        
        public int HWSetPenColor(uint color) {
            this.penColor = ColorTranslator.FromOle((int)color);
            return 0;
        }
        
        public int HWSetPenWidth(int penWidth) {
            this.penWidth = penWidth;
            this.sink?.PenWidthChange(penWidth);
            return 0;
        }
        
        public int HWSetPenMode(int flag) {
            this.penMode = flag;
            this.sink?.PenModeChange(flag);
            return 0;
        }
        
        public int HWSetBkColor(uint color) {
            this.bkColor = ColorTranslator.FromOle((int)color);
            return 0;
        }
        
        public int HWSetCtlFrame(int linewidth, uint color) {
            this.frameWidth = linewidth;
            this.frameColor = ColorTranslator.FromOle((int)color);
            return 0;
        }
        
        public int HWLoadImage(object pathBackImage) {
            if (!File.Exists((string)pathBackImage)) {
                return -1;
            }
            this.backImage = new Bitmap((string)pathBackImage);
            return 0;
        }
        
        public int HWClearPenSign() {
            using (Graphics g = Graphics.FromImage(this.strokes)) {
                g.Clear(Color.Transparent);
            }
            this.needSave = false;
            return 0;
        }
        
        public int HWIsNeedSave() {
            return this.needSave ? 1 : 0;
        }
        
        public int HWSetFilePath(object path) {
            this.filePath = (string)path;
            return 0;
        }
        
        public int HWSaveFile() {
            if (this.filePath == null) {
                return -1;
            }
            using (Bitmap image = this.Compose()) {
                image.Save(this.filePath, ImageFormat.Png);
            }
            this.needSave = false;
            return 0;
        }
        
        public string HWGetBase64Stream(int flag) {
            using (Bitmap image = this.Compose())
            using (MemoryStream stream = new MemoryStream()) {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
        
        public int HWLoadBase64Stream(object stream) {
            using (MemoryStream data = new MemoryStream(Convert.FromBase64String((string)stream)))
            using (Image image = Image.FromStream(data)) {
                this.strokes.Dispose();
                this.strokes = new Bitmap(image);
            }
            return 0;
        }
        
        public int HWSwitchMonitor(int mode, int ctlapp) {
            this.monitorMode = mode;
            this.monitorCtlApp = ctlapp;
            return 0;
        }
        
        public int HWSetExtWndHandle(int hWndHandle) {
            this.extWndHandle = hWndHandle;
            return 0;
        }
        
        private Bitmap Compose() {
            Bitmap image = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(image)) {
                g.Clear(this.bkColor);
                if (this.backImage != null) {
                    g.DrawImage(this.backImage, 0, 0, Width, Height);
                }
                if (this.frameWidth > 0) {
                    using (Pen pen = new Pen(this.frameColor, this.frameWidth)) {
                        g.DrawRectangle(pen, this.frameWidth / 2f, this.frameWidth / 2f, Width - this.frameWidth, Height - this.frameWidth);
                    }
                }
                g.DrawImage(this.strokes, 0, 0, Width, Height);
            }
            return image;
        }
    }
}

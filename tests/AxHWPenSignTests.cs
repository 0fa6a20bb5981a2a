/*
 * Tests the control over a pad object that is injected by reflection, with the pad's events routed
 * back through the control. Each test drives the control's methods, draws strokes on the pad, and
 * checks the result. Most tests read back the composed image, which is made of the background, a
 * loaded image, the frame and the strokes, by decoding the Base64 PNG that HWGetBase64Stream
 * returns. A fresh control and pad are made for each test, so no state is carried between tests.
 */
namespace AxHWPenSignLib.Tests {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using HWPenSignLib;
    using Xunit;
    
    public class AxHWPenSignTests {
        /// <summary>
        /// A horizontal line at y = 100 from x = 50 to 350, so pixel (200, 100) lies on the stroke.
        /// </summary>
        private static readonly Point[] Stroke = { new Point(50, 100), new Point(350, 100) };
        
        private readonly AxHWPenSign control = new AxHWPenSign();
        private readonly HWPenSign pad = new HWPenSign();
        
        // Mono's AxHost never creates the ActiveX control, so the test does AxHost's part by hand.
        public AxHWPenSignTests() {
            typeof(AxHWPenSign).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.control, this.pad);
            // Without this, pen events raised by the pad would not reach the handlers subscribed
            // on the control.
            this.pad.Advise(new AxHWPenSignEventMulticaster(this.control));
        }
        
        /// <summary>
        /// Goes through HWGetBase64Stream, so the pixel comes from the composed image rather than
        /// from the stroke layer alone.
        /// </summary>
        private Color Pixel(int x, int y) {
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(this.control.HWGetBase64Stream(0))))
            using (Bitmap image = new Bitmap(stream)) {
                return image.GetPixel(x, y);
            }
        }
        
        [Fact]
        public void MethodWithoutControlThrows() {
            // A control whose ocx field was never set is expected to throw on any method call.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxHWPenSign().HWInitialize());
        }
        
        [Fact]
        public void PenEventsAndColour() {
            List<int> widths = new List<int>();
            List<int> modes = new List<int>();
            // This width is set before any handler is attached and the last one after it is
            // removed, so only 5 is recorded.
            Assert.Equal(0, this.control.HWSetPenWidth(2));
            _DHWPenSignEvents_PenWidthChangeEventHandler onWidth = (sender, e) => widths.Add(e.penWidth);
            this.control.PenWidthChange += onWidth;
            this.control.PenModeChange += (sender, e) => modes.Add(e.flag);
            this.control.HWSetPenWidth(5);
            this.control.HWSetPenMode(1);
            this.control.PenWidthChange -= onWidth;
            this.control.HWSetPenWidth(7);
            Assert.Equal(new[] { 5 }, widths);
            Assert.Equal(new[] { 1 }, modes);
            this.control.HWInitialize();
            // OLE value 0x0000FF is red.
            this.control.HWSetPenColor(0x0000FF);
            this.pad.PenStroke(Stroke);
            Assert.Equal(Color.Red.ToArgb(), this.Pixel(200, 100).ToArgb());
        }
        
        [Fact]
        public void SaveWritesStroke() {
            string path = Path.GetTempFileName();
            this.control.HWInitialize();
            this.control.HWSetPenWidth(5);
            this.pad.PenStroke(Stroke);
            Assert.Equal(1, this.control.HWIsNeedSave());
            // Fails with -1 because no file path is set yet, and the stroke stays marked as
            // unsaved.
            Assert.Equal(-1, this.control.HWSaveFile());
            this.control.HWSetFilePath(path);
            Assert.Equal(0, this.control.HWSaveFile());
            using (Bitmap image = new Bitmap(path)) {
                Assert.Equal(ImageFormat.Png, image.RawFormat);
                // No pen colour was set, so the stroke uses the default black.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(200, 100).ToArgb());
            }
            Assert.Equal(0, this.control.HWIsNeedSave());
            File.Delete(path);
        }
        
        [Fact]
        public void ClearAndLoadBase64() {
            this.control.HWInitialize();
            this.control.HWSetPenWidth(5);
            this.pad.PenStroke(Stroke);
            // This is the composed image with its white background, so loading it back makes that
            // whole opaque image the stroke layer.
            string signature = this.control.HWGetBase64Stream(0);
            // Clearing makes the stroke layer transparent, so the white background shows, and it
            // also resets the save flag to 0.
            this.control.HWClearPenSign();
            Assert.Equal(Color.White.ToArgb(), this.Pixel(200, 100).ToArgb());
            Assert.Equal(0, this.control.HWIsNeedSave());
            Assert.Equal(0, this.control.HWLoadBase64Stream(signature));
            Assert.Equal(Color.Black.ToArgb(), this.Pixel(200, 100).ToArgb());
        }
        
        [Fact]
        public void AppearanceShowsInImage() {
            this.control.HWSetBkColor(0x00FF00);
            Assert.Equal(Color.Lime.ToArgb(), this.Pixel(200, 100).ToArgb());
            // A 4-pixel frame is drawn centred 2 pixels in, so it covers columns 0 to 4: x = 1 is
            // blue and x = 10 still shows the background.
            this.control.HWSetCtlFrame(4, 0xFF0000);
            Assert.Equal(Color.Blue.ToArgb(), this.Pixel(1, 100).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), this.Pixel(10, 100).ToArgb());
            string path = Path.GetTempFileName();
            // Compose stretches this 4x4 red image over the whole 400x200 area, above the
            // background but beneath the frame and strokes.
            using (Bitmap image = new Bitmap(4, 4)) {
                using (Graphics g = Graphics.FromImage(image)) {
                    g.Clear(Color.Red);
                }
                image.Save(path);
            }
            // A missing file returns -1 and leaves the background image unchanged.
            Assert.Equal(-1, this.control.HWLoadImage(path + ".missing"));
            Assert.Equal(0, this.control.HWLoadImage(path));
            Assert.Equal(Color.Red.ToArgb(), this.Pixel(200, 100).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), this.Pixel(1, 100).ToArgb());
            File.Delete(path);
        }
        
        [Fact]
        public void StrokeOnlyWhilePadOpen() {
            this.control.HWSetPenWidth(5);
            // Both strokes are dropped, the first because the pad is not open yet and the second
            // because HWFinalize has closed it.
            this.pad.PenStroke(Stroke);
            this.control.HWInitialize();
            this.control.HWFinalize();
            this.pad.PenStroke(Stroke);
            Assert.Equal(Color.White.ToArgb(), this.Pixel(200, 100).ToArgb());
            Assert.Equal(0, this.control.HWIsNeedSave());
            Assert.Equal(0, this.control.HWSwitchMonitor(1, 0));
            Assert.Equal(0, this.control.HWSetExtWndHandle(0));
        }
    }
}

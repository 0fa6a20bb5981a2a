namespace AxHWPenSignLib.Tests {
    using System.Windows.Forms;
    using Xunit;
    
    public class AxHWPenSignTests {
        [Fact]
        public void MethodWithoutControlThrows() {
            AxHWPenSign control = new AxHWPenSign();
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.HWInitialize());
        }
    }
}

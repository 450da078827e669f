using Xunit;

namespace Erplib.Tests
{
    public class PosManagerTests
    {
        [Fact]
        public void EmptyBaseUrlAnswersNullWithMessage()
        {
            PosManager pos = new PosManager("", "app", "key", "1.0");
            string rMsg;
            Assert.Null(pos.GetVipOneInfo("8000001", "1", "01", "1", out rMsg));
            Assert.Equal("服务地址和参数不可以为空", rMsg);
        }
    }
}

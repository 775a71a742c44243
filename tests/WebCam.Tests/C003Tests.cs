using WebCam;
using Xunit;

public class C003Tests
{
    [Fact]
    public void SignInLoadsShopCouriersAndServers()
    {
        string msg = "";
        Assert.True(Stand.SignIn("desk1", "desk1pw", ref msg), msg);
        Assert.NotEqual("", C003.token);
        Assert.Equal("101", C003.SHOP_SEQ);
        Assert.Equal("N", C003.DataScanMode);
        Assert.Equal(4, C003.COUCNT);
        Assert.Equal(2, C003.COUS[1].CHK_MODE);
        Assert.Equal(1, C003.FLSCNT);
        Assert.Equal(2222, C003.FLS[0].server_port);
    }

    [Fact]
    public void RefusedPasswordGivesTheServersMessage()
    {
        string msg = "";
        Assert.False(Stand.SignIn("desk1", "wrong", ref msg));
        Assert.Equal("아이디 또는 비밀번호가 일치하지 않습니다.", msg);
    }

    [Fact]
    public void UnpaidAccountHasNoMinutes()
    {
        string msg = "";
        Assert.True(Stand.SignIn("scan1", "scan1pw", ref msg), msg);
        Assert.True(C003.ServiceCheckLoad());
        Assert.Equal(0, C003.SCHK.remain_min);
        Assert.Equal(5, C003.SCHK.stop_set_min);

        // A token that the server no longer knows is renewed.
        string old = C003.token;
        Stand.Stub("/stub/revoke");
        Assert.True(C003.ServiceCheckLoad(), C003.SCHK.message);
        Assert.NotEqual(old, C003.token);
    }
}

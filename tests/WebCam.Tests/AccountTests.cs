using WebCam;
using Xunit;

public class AccountTests
{
    [Fact]
    public void SignInLoadsShopCouriersAndServers()
    {
        string msg = "";
        Assert.True(Stand.SignIn("desk1", "desk1pw", ref msg), msg);
        Assert.NotEqual("", Account.token);
        Assert.Equal("101", Account.SHOP_SEQ);
        Assert.Equal("N", Account.DataScanMode);
        Assert.Equal(4, Account.COUCNT);
        Assert.Equal(2, Account.COUS[1].CHK_MODE);
        Assert.Equal(1, Account.FLSCNT);
        Assert.Equal(2222, Account.FLS[0].server_port);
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
        Assert.True(Account.ServiceCheckLoad());
        Assert.Equal(0, Account.SCHK.remain_min);
        Assert.Equal(5, Account.SCHK.stop_set_min);

        // A token that the server no longer knows is renewed.
        string old = Account.token;
        // /stub/revoke clears every token, so the check's first request is answered 401; a
        // successful load and a changed token show that a fresh token was obtained.
        Stand.Stub("/stub/revoke");
        Assert.True(Account.ServiceCheckLoad(), Account.SCHK.message);
        Assert.NotEqual(old, Account.token);
    }
}

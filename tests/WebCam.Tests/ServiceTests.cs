/*
 * Feeds the service-check timer several minute grants and reads the panel. Minutes are shown as
 * hours and minutes. At 599 remaining, a warning appears with the web button and the warning
 * timer. Account.expired turns on at 9 remaining but not at 10.
 */
using System;
using System.Windows.Forms;
using WebCam;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Grants the minutes, then fires the timer's handler directly instead of waiting for its
    /// interval.
    /// </summary>
    static void Tick(frmMain main, int total, int remain, int today)
    {
        Stand.Grant("desk1", total, remain, today);
        Stand.Call(main, "ServiceCheckTimer_Tick", null, EventArgs.Empty);
    }

    [Fact]
    public void PanelShowsTheMinutesAndWarnsWhenTheyRunLow()
    {
        using (frmMain main = RecordingTests.OpenMain())
        {
            Label info = Stand.Field<Label>(main, "txtInfo");
            // 6000 min shows as 100 h, 3000 as 50 h, and 150 min used today as 2 h 30 min.
            Tick(main, 6000, 3000, 150);
            Assert.Equal("계약 시간 : 100시간 " + Environment.NewLine + "잔여 시간 : 50시간" + Environment.NewLine + "금일 사용 : 2시간 30분",
                Stand.Field<Label>(main, "lb_ServiceInfo").Text);
            Assert.Contains("한달 이전 영상", info.Text);
            Assert.False(Stand.Field<PictureBox>(main, "pic_WarningMark").Visible);
            Assert.False(Stand.Field<Button>(main, "btn_GoWeb").Visible);
            Assert.False(Account.expired);

            Tick(main, 6000, 599, 0);
            Assert.Contains("잔여 시간이 599분 남았습니다.", info.Text);
            Assert.True(Stand.Field<Button>(main, "btn_GoWeb").Visible);
            Assert.True(Stand.Field<Timer>(main, "WaringTimer").Enabled);
            Assert.False(Account.expired);

            // 10 remaining minutes still count as in service; 9 is the first tested value that
            // expires the account.
            Tick(main, 6000, 10, 0);
            Assert.False(Account.expired);

            Tick(main, 6000, 9, 0);
            Assert.Contains("잔여시간 부족으로 영상이 업로드 되지 않습니다.", info.Text);
            Assert.True(Account.expired);
        }
    }
}

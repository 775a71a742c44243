using System.Windows.Forms;
using WebCam;
using Xunit;

public class ChecklistTests
{
    /// <summary>
    /// One order line whose barcode doubles as its name; SEQ is the ordered quantity that ReSEQ,
    /// the scanned count, is checked against.
    /// </summary>
    static frmMain.BScanData Item(string code, int ordered) => new frmMain.BScanData { BC = code, NM = code, SEQ = ordered };

    [Fact]
    public void ScannedGoodsAreCountedAndFlagged()
    {
        using (var main = new frmMain())
        {
            Stand.Field<CheckBox>(main, "chkvoice").Checked = true;
            Stand.Field<CheckBox>(main, "chkcolor").Checked = true;
            main.BSDATA = new[] { Item("8800000000011", 2), Item("8800000000028", 1) };
            main.BSCNT = 2;
            main.BSERR = "";

            Stand.Call(main, "DataCheck", "8800000000011");
            Assert.Equal(1, main.BSDATA[0].ReSEQ);
            Assert.True(main.BSDATA[0].CHK);
            Assert.Equal("", main.BSERR);

            // The second scan reaches the ordered 2, so the third one below must leave ReSEQ at 2.
            Stand.Call(main, "DataCheck", "8800000000011");
            Assert.Equal(2, main.BSDATA[0].ReSEQ);

            // One beyond the ordered quantity is flagged yellow and not counted.
            Stand.Call(main, "DataCheck", "8800000000011");
            Assert.Equal(2, main.BSDATA[0].ReSEQ);
            Assert.Equal("2", main.BSERR);

            // A code that is not in the order is flagged red.
            Stand.Call(main, "DataCheck", "8800000000099");
            Assert.Equal("1", main.BSERR);
            Assert.False(main.BSDATA[1].CHK);

            // With the voice option off the scans are counted and flagged all the same.
            Stand.Field<CheckBox>(main, "chkvoice").Checked = false;
            // A fresh one-line order of quantity 1: the first scan counts, and the second is one
            // too many and gets the yellow flag "2".
            main.BSDATA = new[] { Item("8800000000028", 1) };
            main.BSCNT = 1;
            Stand.Call(main, "DataCheck", "8800000000028");
            Assert.Equal(1, main.BSDATA[0].ReSEQ);
            Stand.Call(main, "DataCheck", "8800000000028");
            Assert.Equal("2", main.BSERR);
        }
    }

    [Fact]
    public void AConfirmedWaybillLoadsItsOrder()
    {
        string msg = "";
        Assert.True(Stand.SignIn("scan1", "scan1pw", ref msg), msg);
        using (var main = new frmMain())
        {
            Stand.Call(main, "CheckDataLoad", "123456789013");
            Assert.Equal("R", main.BSMODE);
            Assert.Equal(2, main.BSCNT);
            Assert.Equal(2, main.BSDATA[0].SEQ);

            main.BSMODE = "L";
            Stand.Call(main, "CheckDataLoad", "999999999999");
            Assert.Equal("", main.BSMODE);
        }
    }
}

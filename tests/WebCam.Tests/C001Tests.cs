using System.IO;
using WebCam;
using Xunit;

public class C001Tests
{
    [Fact]
    public void ReadsWritesAndRemovesSections()
    {
        string path = Path.Combine(Path.GetTempPath(), "c001test.ini");
        File.Delete(path);
        Assert.Equal("(NONE)", C001._iniGet("SET", "REC", path));

        C001._iniWrite("SET", "REC", "R", path);
        C001._iniWrite("SET", "TransNo", "", path);
        C001._iniWrite("SN01", "Box", "상", path);
        C001._iniWrite("SET", "REC", "E", path);
        Assert.Equal("E", C001._iniGet("SET", "REC", path));
        Assert.Equal("", C001._iniGet("SET", "TransNo", path));
        Assert.Equal("상", C001._iniGet("SN01", "Box", path));
        Assert.Equal("(NONE)", C001._iniGet("SET", "Box", path));

        // A null key removes the whole section and nothing else.
        C001._iniWrite("SET", null, null, path);
        Assert.Equal("(NONE)", C001._iniGet("SET", "REC", path));
        Assert.Equal("상", C001._iniGet("SN01", "Box", path));
    }
}

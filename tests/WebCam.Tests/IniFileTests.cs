/*
 * Round-trips IniFile's get and write on a temp file. A missing file, section or key reads as
 * "(NONE)", and a rewrite replaces the value. An empty value and Korean text come back unchanged.
 */
using System.IO;
using WebCam;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void ReadsWritesAndRemovesSections()
    {
        string path = Path.Combine(Path.GetTempPath(), "inifiletest.ini");
        // Deleting first makes the first read see no file, whatever an earlier run left behind.
        File.Delete(path);
        Assert.Equal("(NONE)", IniFile._iniGet("SET", "REC", path));

        IniFile._iniWrite("SET", "REC", "R", path);
        IniFile._iniWrite("SET", "TransNo", "", path);
        IniFile._iniWrite("SN01", "Box", "상", path);
        IniFile._iniWrite("SET", "REC", "E", path);
        Assert.Equal("E", IniFile._iniGet("SET", "REC", path));
        Assert.Equal("", IniFile._iniGet("SET", "TransNo", path));
        Assert.Equal("상", IniFile._iniGet("SN01", "Box", path));
        Assert.Equal("(NONE)", IniFile._iniGet("SET", "Box", path));

        // A null key removes the whole section and nothing else.
        IniFile._iniWrite("SET", null, null, path);
        Assert.Equal("(NONE)", IniFile._iniGet("SET", "REC", path));
        Assert.Equal("상", IniFile._iniGet("SN01", "Box", path));
    }
}

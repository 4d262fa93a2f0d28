using System.IO;
using ValvaBex;
using Xunit;

public class IfcFileTests
{
    [Fact]
    public void ParseHeaderReadsTheHeaderEntities()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path,
            "ISO-10303-21;\nHEADER;\n" +
            "FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\n" +
            "FILE_NAME('house.ifc','2024-05-06T07:08:09',('Ann Author'),('Org Ltd'),'Pre 1.0','Origin System','Auth');\n" +
            "FILE_SCHEMA(('IFC2X3'));\nENDSEC;\nDATA;\n#1=IFCWALL($);\nENDSEC;\nEND-ISO-10303-21;\n");
        IfcFile ifc = new IfcFile(path);
        ifc.ParseHeader();
        ifc.Dispose();
        File.Delete(path);

        Assert.Equal("ViewDefinition [CoordinationView]", ifc.Description);
        Assert.Equal("house.ifc", ifc.Name);
        Assert.Equal(2024, ifc.TimeStamp.Value.Year);
        Assert.Equal("Ann Author", ifc.Author);
        Assert.Equal("Org Ltd", ifc.Organization);
        Assert.Equal("Pre 1.0", ifc.PreprocessorVersion);
        Assert.Equal("Origin System", ifc.OriginatingSystem);
        Assert.Equal("Auth", ifc.Authorization);
        Assert.Equal("IFC2X3", ifc.Schema);
    }
}

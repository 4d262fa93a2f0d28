/*
 * Checks IfcFile's reading of the header section of a STEP file. This covers the FILE_DESCRIPTION,
 * FILE_NAME and FILE_SCHEMA fields, comments, doubled quotes and unset fields, and shows that a
 * DATA section before the header stops the read. The last test exports a model whose document path
 * names an IFC file and compares the result with the same model exported without that path.
 */
using System.IO;
using Autodesk.Revit.UI;
using ValvaBex;
using Xunit;

public class IfcFileTests
{
    private static IfcFile Parse(string text)
    {
        // Parse reads only the header, then disposes the reader and deletes the file before any
        // field is checked. ParseHeader must therefore fill every field itself.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        IfcFile ifc = new IfcFile(path);
        ifc.ParseHeader();
        ifc.Dispose();
        File.Delete(path);
        return ifc;
    }

    private const string Header =
        "ISO-10303-21;\nHEADER;\n" +
        "FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\n" +
        "FILE_NAME('house.ifc','2024-05-06T07:08:09',('Ann Author'),('Org Ltd'),'Pre 1.0','Origin System','Auth');\n" +
        "FILE_SCHEMA(('IFC2X3'));\nENDSEC;\nDATA;\n#1=IFCWALL($);\nENDSEC;\nEND-ISO-10303-21;\n";

    [Fact]
    public void ParseHeaderReadsTheHeaderEntities()
    {
        IfcFile ifc = Parse(Header);
        Assert.Equal("ViewDefinition [CoordinationView]", ifc.Description);
        Assert.Equal("house.ifc", ifc.Name);
        // Only the year of the timestamp is checked.
        Assert.Equal(2024, ifc.TimeStamp.Value.Year);
        Assert.Equal("Ann Author", ifc.Author);
        Assert.Equal("Org Ltd", ifc.Organization);
        Assert.Equal("Pre 1.0", ifc.PreprocessorVersion);
        Assert.Equal("Origin System", ifc.OriginatingSystem);
        Assert.Equal("Auth", ifc.Authorization);
        Assert.Equal("IFC2X3", ifc.Schema);
    }

    [Fact]
    public void CommentsDoubledQuotesAndUnsetFieldsAreRead()
    {
        // The comment holds a FILE_SCHEMA that must not be read, so Schema stays null.
        IfcFile ifc = Parse("ISO-10303-21;\nHEADER;\n/* a comment; FILE_SCHEMA(('X')); */\n" +
            "FILE_NAME('it''s.ifc',$,$,('Org'),$,'Origin',$);\nENDSEC;\n");
        Assert.Equal("it's.ifc", ifc.Name);
        Assert.Null(ifc.TimeStamp);
        // An unset $ gives an empty string for text fields but null for TimeStamp and Schema.
        Assert.Equal("", ifc.Author);
        Assert.Equal("Org", ifc.Organization);
        Assert.Equal("", ifc.PreprocessorVersion);
        Assert.Equal("Origin", ifc.OriginatingSystem);
        Assert.Null(ifc.Schema);
    }

    [Fact]
    public void DataBeforeTheHeaderGivesUp()
    {
        // DATA comes before HEADER, so nothing is read and Name stays null.
        IfcFile ifc = Parse("ISO-10303-21;\nDATA;\nHEADER;\nFILE_NAME('late.ifc','',(''),(''),'','','');\nENDSEC;\n");
        Assert.Null(ifc.Name);
    }

    private const string IfcModel =
        "material id=1 name=Concrete color=192,192,192\n" +
        "element id=10 class=Wall category=Walls family=\"Basic Wall\" type=Generic material=1\n" +
        "box element=10 min=0,0,0 max=10,1,3\n" +
        "param element=10 name=IfcName value=\"North Wall\"\nparam element=10 name=IfcExportAs value=IfcWallType.STANDARD\n" +
        "param element=10 name=NetSideArea_Qto storage=Double value=30\n" +
        "element id=11 class=Floor category=Floors family=Floor type=Slab material=1\nbox element=11 min=0,0,-1 max=10,8,0\n" +
        "param element=11 name=IfcExportAs value=IfcSlab\nparam element=11 name=ObjectTypeOverride value=\"Ground Slab\"\n";

    [Fact]
    public void AModelFromAnIfcFileIsExportedWithItsIfcNamesAndHeader()
    {
        // The document line ties the model to house.ifc, which is written next to it with the
        // shared Header.
        string model = ExportTests.Write("document path=house.ifc\n" + IfcModel);
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), "house.ifc"), Header);
        string scene = ExportTests.Export(ExportTests.Open(model), new Autodesk.Revit.DB.ElementSet(), out Result result, out string message);
        // The file is written as one property block with nine items, and Originating System
        // carries the FILE_NAME value.
        Assert.Contains("property name=\"\" class=\"IFC File\" internal=\"LcIfcFile\" items=9", scene);
        Assert.Contains("item user=\"Originating System\" internal=\"Originating System\" type=wstring value=\"Origin System\"", scene);
        // With the IFC file, IfcName gives the group name, and the class joins IfcWall from
        // IfcExportAs with the type Generic. The slab's class joins IfcSlab with
        // ObjectTypeOverride.
        Assert.Contains("group name=\"North Wall\" class=\"IfcWallGeneric\"", scene);
        // The _Qto suffix puts NetSideArea into a Quantities block. The suffix is dropped from the
        // user name but kept in the internal name.
        Assert.Matches("class=\"Quantities\" internal=\"Quantities\" items=1\n *item user=\"NetSideArea\" internal=\"lcldrevit_parameter_NetSideArea_Qto\" type=float value=30", scene);
        Assert.Contains("class=\"IfcSlabGround Slab\"", scene);

        // Without the document line, the same model keeps its ordinary names, classes and
        // parameter names, and writes no scene attributes.
        string ordinary = ExportTests.Export(IfcModel);
        Assert.Contains("group name=\"Generic\" class=\"WallsBasic WallGeneric\"", ordinary);
        Assert.Contains("item user=\"NetSideArea_Qto\"", ordinary);
        Assert.Contains("scene attributes: 0", ordinary);
    }
}

/*
 * Runs batch exports of small text models through LcRevitExportCommand.BatchExecute and checks the
 * scene text written to disk. Write puts a model and a linked model in a fresh temporary folder,
 * and Open loads that model into a UIApplication. Export then calls BatchExecute with an output
 * path beside the model and reads the file back, giving null when none was written. The
 * string-only Export also asserts success, so most tests start from one call. Parallel test runs
 * are turned off for the whole assembly, so static state such as ExternalEvent.Host is never set
 * by two tests at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ValvaBex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Batch exports of small models through BatchExecute, read back from the written scene file.</summary>
public class ExportTests
{
    /// <summary>
    /// The shared model holds a wall of three boxes, where one box has its own material and one is
    /// drawn in style 3. It also holds a second wall, a drawing import and an image import, three
    /// desk instances of symbol 20 (one turned 90 degrees), two pendant lamps, a link placed at
    /// x=40 and one 3D view.
    /// </summary>
    internal const string Model =
        "material id=1 name=Concrete color=192,192,192\n" +
        "material id=2 name=Brick color=170,74,68 transparency=40\n" +
        "style id=3 category=Box\n" +
        "element id=10 class=Wall category=Walls family=\"Basic Wall\" type=Generic material=1\n" +
        "box element=10 min=0,0,0 max=10,1,3\n" +
        "box element=10 min=0,0,3 max=10,1,4 material=2\n" +
        "box element=10 min=0,0,5 max=1,1,6 style=3\n" +
        "element id=11 class=Wall category=Walls family=\"Basic Wall\" type=Brick material=2\n" +
        "box element=11 min=0,1,0 max=1,10,3\n" +
        "import id=30 file=site.dwg\nbox element=30 min=0,0,-1 max=1,1,0\n" +
        "import id=31 file=photo.png\nbox element=31 min=0,0,-1 max=1,1,0\n" +
        "symbol id=20 family=Desk type=Small category=Furniture\nbox symbol=20 min=0,0,0 max=1,1,1\n" +
        "instance id=21 symbol=20 origin=1,1,0\ninstance id=22 symbol=20 origin=2,2,0 rotation=90\ninstance id=23 symbol=20 origin=3,3,0\n" +
        "symbol id=24 family=Lamp type=Pendant category=\"Lighting Fixtures\"\nbox symbol=24 min=0,0,0 max=1,1,1\n" +
        "instance id=25 symbol=24 origin=1,1,3\ninstance id=26 symbol=24 origin=2,2,3\n" +
        "link id=40 file=linked.model origin=40,0,0\n" +
        "view3d id=50 name=3D\n";

    internal static string Write(string model)
    {
        // Each call gets its own GUID-named folder, so one test's model files and out.nwc never
        // meet another test's.
        string folder = Path.Combine(Path.GetTempPath(), "nwexport-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // Every model gets the same linked.model beside it, the file that Model's link element
        // names. Its own style 3 is a Floors style, so a test can tell the link's styles from the
        // host's.
        File.WriteAllText(Path.Combine(folder, "linked.model"), "style id=3 category=Floors\n" +
            "element id=10 class=Floor category=Floors name=Slab\nbox element=10 min=0,0,0 max=5,5,1 style=3\n");
        string path = Path.Combine(folder, "model.model");
        File.WriteAllText(path, model);
        return path;
    }

    internal static UIApplication Open(string modelPath) => new UIApplication(new UIDocument(ModelFile.Open(modelPath)));

    internal static string Export(UIApplication app, ElementSet elements, out Result result, out string message)
    {
        // The scene goes into the model's own folder, so each export lands in that test's fresh
        // folder.
        string output = Path.Combine(Path.GetDirectoryName(app.ActiveUIDocument.Document.PathName), "out.nwc");
        message = "";
        result = LcRevitExportCommand.BatchExecute(new ExternalCommandData { Application = app }, ref message, elements, output);
        // Gives null, not an exception, when BatchExecute wrote nothing, as after a failure or a
        // cancel.
        return File.Exists(output) ? File.ReadAllText(output) : null;
    }

    internal static string Export(string model)
    {
        // Passes an empty ElementSet, which the tests below show exports every element of the host
        // model.
        string scene = Export(Open(Write(model)), new ElementSet(), out Result result, out string message);
        Assert.Equal(Result.Succeeded, result);
        return scene;
    }

    private static int Count(string text, string pattern) => Regex.Matches(text, pattern).Count;

    [Fact]
    public void OneGroupPerElementWithOneStreamPerMaterial()
    {
        string scene = Export(Model);
        Assert.Contains("units: feet\nup: (0, 0, 1)\n", scene);
        // Takes the group line of the Generic wall and the two-space-indented lines under it,
        // stopping at the first line that is not indented.
        string wall = Regex.Match(scene, "group name=\"Generic\"[^\n]*\n(  [^\n]*\n)*").Value;
        // The third box is drawn with the "Box" style and is left out.
        Assert.Equal(2, Count(wall, "  geometry "));
        // The colour byte 192 is written as 192/255 = 0.7529411765.
        Assert.Contains("material name=\"Concrete\" diffuse=(0.7529411765, 0.7529411765, 0.7529411765)", wall);
        Assert.Contains("material name=\"Brick\"", wall);
        // Transparency 40 in the model becomes 0.4.
        Assert.Contains("transparency=0.4", wall);
        // A box has 6 faces of 2 triangles each, so each of the two drawn boxes gives
        // triangles=12.
        Assert.Equal(2, Count(wall, "triangles=12 "));
        // The class joins category, family and type with nothing between them: Walls + Basic Wall
        // + Brick.
        Assert.Contains("group name=\"Brick\" class=\"WallsBasic WallBrick\" internal=\"Autodesk.Revit.DB.Wall\"", scene);
    }

    [Fact]
    public void DrawingImportsAreSkippedAndOtherImportsKept()
    {
        string scene = Export(Model);
        Assert.DoesNotContain("site.dwg", scene);
        Assert.Contains("group name=\"photo.png\"", scene);

        // An import whose symbol name holds no text is kept.
        UIApplication app = Open(Write(Model));
        // All of the import's parameters are replaced by one null Import Symbol Name. The .dwg
        // import is then kept, so the skip depends on that parameter and not on the file's
        // extension.
        Element import = app.ActiveUIDocument.Document.GetElement(new ElementId(30));
        import.Parameters.Clear();
        import.Parameters.Add(new Parameter(new InternalDefinition("Import Symbol Name", BuiltInParameterGroup.INVALID, BuiltInParameter.IMPORT_SYMBOL_NAME), (string)null));
        scene = Export(app, new ElementSet(), out Result result, out string message);
        Assert.Equal(Result.Succeeded, result);
        Assert.Contains("group name=\"site.dwg\"", scene);
    }

    [Fact]
    public void RepeatedSymbolsAreSharedButLightFixturesAreNot()
    {
        string scene = Export(Model);
        // The three desk instances give one full group and two groups that point back to it.
        Assert.Equal(2, Count(scene, "group name=\"Small\" shared \\(written above\\)"));
        Assert.Equal(0, Count(scene, "group name=\"Pendant\" shared"));
        foreach (int id in new[] { 25, 26 })
            Assert.Matches("group name=\"Pendant\" class=\"Lighting FixturesLampPendant\"[^\n]*\n  id [^\n]* value=" + id + " stable=yes", scene);
        // This is instance 22's 90 degree turn about z with origin 2,2,0, with the translation in
        // the last row.
        Assert.Contains("matrix=[0 1 0 0; -1 0 0 0; 0 0 1 0; 2 2 0 1]", scene);
    }

    [Fact]
    public void LinkedElementsTakeTheLinkTransform()
    {
        // The slab's style is the link's own, not the host's "Box" style of the same id.
        string scene = Export(Model);
        // The link group's transform ends in the x=40 origin, and the slab group follows, indented
        // under it.
        Assert.Matches("group name=\"linked.model\"[^\n]*\n  transform [^\n]*0 0 1 0; 40 0 0 1\\]\n(  [^\n]*\n)*  group name=\"Slab\" class=\"Floors\"", scene);
    }

    [Fact]
    public void ElementSetFiltersTheHostModelButNotLinks()
    {
        UIApplication app = Open(Write(Model));
        Document document = app.ActiveUIDocument.Document;
        ElementSet set = new ElementSet();
        // Wall 11 and link 40 are selected. The wall is kept, and so is everything inside the
        // link, while the unselected wall 10 and the desks are dropped.
        set.Insert(document.GetElement(new ElementId(11)));
        set.Insert(document.GetElement(new ElementId(40)));
        string scene = Export(app, set, out Result result, out string message);
        Assert.Equal(Result.Succeeded, result);
        Assert.Contains("group name=\"Brick\"", scene);
        Assert.Contains("group name=\"Slab\"", scene);
        Assert.DoesNotContain("group name=\"Generic\"", scene);
        Assert.DoesNotContain("group name=\"Small\"", scene);
    }

    [Fact]
    public void PointsAndUnknownMaterialsGiveNoGeometryAndTheBlankMaterial()
    {
        UIApplication app = Open(Write(Model));
        Element wall = app.ActiveUIDocument.Document.GetElement(new ElementId(11));
        foreach (Face face in wall.Geometry.OfType<Solid>().SelectMany(solid => solid.Faces))
            face.MaterialElementId = new ElementId(999);
        wall.Geometry.Add(new Point());
        string scene = Export(app, new ElementSet(), out Result result, out string message);
        string brick = Regex.Match(scene, "group name=\"Brick\"[^\n]*\n(  [^\n]*\n)*").Value;
        // The unknown material is written as a material with an empty name, and the Point adds no
        // geometry entry.
        Assert.Contains("material name=\"\"", brick);
        Assert.Equal(1, Count(brick, "  geometry "));
    }

    [Fact]
    public void AWriteFailureFailsWithTheStatusText()
    {
        UIApplication app = Open(Write(Model));
        string message = "";
        // The path runs through two folders that are never created, so the file cannot be written.
        string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "missing", "out.nwc");
        Result result = LcRevitExportCommand.BatchExecute(new ExternalCommandData { Application = app }, ref message, new ElementSet(), output);
        Assert.Equal(Result.Failed, result);
        // Only the end of the message is checked; text before the status is not.
        Assert.EndsWith("The file could not be created at the given path.", message);
    }
}

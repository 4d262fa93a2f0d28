/*
 * Checks what a batch export writes besides geometry. This covers parameters typed by their
 * storage and named by built-in id or by name and group, material and room properties, ids and
 * GUIDs, hyperlinks, saved 3D views, and the warning for a view that fails to convert. Group cuts
 * one top-level group and its indented lines out of the scene. It is anchored to a line start, so
 * nested groups of the same name, which are indented, are passed over.
 */
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

/// <summary>What a batch export writes besides geometry: properties, ids, views, warnings.</summary>
public class PropertyTests
{
    private const string Model =
        "material id=1 name=Oak transparency=10 shininess=40\n" +
        "element id=5 class=Room name=Office\nparam element=5 name=Number value=101\n" +
        "element id=10 class=Wall category=Walls family=Basic type=Generic material=1 uid=60f91daf-3dd7-4283-a86d-24137b73f3da-0000000a\n" +
        "box element=10 min=0,0,0 max=1,1,1\n" +
        "param element=10 name=Comments value=North group=PG_IDENTITY_DATA\n" +
        "param element=10 name=Panels storage=Integer value=4\n" +
        "param element=10 name=Offset storage=Double value=1.5 group=PG_GEOMETRY\n" +
        "param element=10 name=Area storage=Double value=300 builtin=HOST_AREA_COMPUTED\n" +
        "param element=10 name=Mark value=W1 group=PG_IDENTITY_DATA\nparam element=10 name=Mark value=G1 group=PG_GEOMETRY\n" +
        "param element=10 name=URL value=https://example.com/w builtin=ALL_MODEL_URL\n" +
        "symbol id=20 family=Desk type=Small material=1\nbox symbol=20 min=0,0,0 max=1,1,1\n" +
        "param element=20 name=Cost storage=Double value=250.5\n" +
        "instance id=21 symbol=20 room=5\n" +
        "view3d id=50 name=Main eye=0,0,10 forward=0,0,-1 up=0,1,0 environment=Sky\n" +
        "view3d id=51 name=Side perspective=true eye=10,0,0 forward=-1,0,0 up=0,0,1\n" +
        "view3d id=52 name=Broken\n";

    private static string Group(string scene, string name) =>
        Regex.Match(scene, "^group name=\"" + name + "\"[^\n]*\n(  [^\n]*\n)*", RegexOptions.Multiline).Value;

    [Fact]
    public void ParametersAreTypedAsStoredAndNamedByIdOrByNameAndGroup()
    {
        string scene = ExportTests.Export(Model);
        string wall = Group(scene, "Generic"), desk = Group(scene, "Small");
        // Six items: the seven wall parameters less the second Mark.
        Assert.Contains("property name=\"\" class=\"Element\" internal=\"LcRevitData_Element\" items=6", wall);
        // A parameter with a group is named name_group, one without a group just by its name, and
        // a built-in parameter by the number of its built-in id.
        Assert.Contains("item user=\"Comments\" internal=\"lcldrevit_parameter_Comments_PG_IDENTITY_DATA\" type=wstring value=\"North\"", wall);
        // Integer storage gives int32, Double gives float, and the default string storage gives
        // wstring.
        Assert.Contains("item user=\"Panels\" internal=\"lcldrevit_parameter_Panels\" type=int32 value=4", wall);
        Assert.Contains("item user=\"Offset\" internal=\"lcldrevit_parameter_Offset_PG_GEOMETRY\" type=float value=1.5", wall);
        Assert.Contains("item user=\"Area\" internal=\"lcldrevit_parameter_-1002006\" type=float value=300", wall);
        // A second parameter of the same name is not stored again.
        Assert.Contains("item user=\"Mark\" internal=\"lcldrevit_parameter_Mark_PG_IDENTITY_DATA\" type=wstring value=\"W1\"", wall);
        Assert.DoesNotContain("value=\"G1\"", wall);
        // The type's parameters, the material's properties and the room the desk stands in.
        Assert.Matches("class=\"Revit Type\"[^\n]*\n([^\n]*\n)*[^\n]*item user=\"Cost\"[^\n]* type=float value=250.5", desk);
        // Shininess comes from Oak, the symbol's material.
        Assert.Contains("item user=\"Shininess\" internal=\"Shininess\" type=int32 value=40", desk);
        // Instance 21's room=5 adds the Office room with its Number, while the wall, which has no
        // room, gets none.
        Assert.Matches("property name=\"Office\" class=\"Room\"[^\n]*\n *item user=\"Number\"[^\n]*value=\"101\"", desk);
        Assert.DoesNotContain("class=\"Room\"", wall);
    }

    [Fact]
    public void TheElementIdIsAStableIdWithTheGuidAndTheUrlAsHyperlink()
    {
        string scene = ExportTests.Export(Model);
        string wall = Group(scene, "Generic"), desk = Group(scene, "Small");
        // The GUID is the uid's first 36 characters with the last byte changed by the element-id
        // suffix 0000000a, so da becomes d0.
        Assert.Contains("guid 60f91daf-3dd7-4283-a86d-24137b73f3d0\n", wall);
        Assert.Contains("id name=\"\" class=\"Element ID\" internal=\"LcRevitId\" value=10 stable=yes", wall);
        Assert.Contains("link name=\"https://example.com/w\" url=\"https://example.com/w\"", wall);
        // The desk instance has a stable id but no uid and no URL parameter, so it gets no guid
        // line and no link.
        Assert.Contains("value=21 stable=yes", desk);
        Assert.DoesNotContain("guid", desk);
        Assert.DoesNotContain("url ", desk);
    }

    [Fact]
    public void EachThreeDViewIsSavedWithItsCameraAndTheExportedOneIsCurrent()
    {
        string scene = ExportTests.Export(Model);
        // View 50's environment is written for the scene.
        Assert.Contains("environment: \"Sky\"", scene);
        // Broken, which has no camera values, is not among the saved views. perspective=true gives
        // perspective projection and no setting gives orthographic, and Main is the current view.
        Assert.Contains("views: 2\n" +
            "  view name=\"Main\" position=(0, 0, 10) direction=(0, 0, -1) up=(0, 1, 0) projection=orthographic\n" +
            "  view name=\"Side\" position=(10, 0, 0) direction=(-1, 0, 0) up=(0, 0, 1) projection=perspective\n" +
            "current view: \"Main\"", scene);
    }

    [Fact]
    public void AViewThatFailsToConvertIsAWarningInTheMessage()
    {
        ExportTests.Export(ExportTests.Open(ExportTests.Write(Model)), new ElementSet(), out Result result, out string message);
        Assert.Equal(Result.Succeeded, result);
        // The failed view is only a warning: the result is still Succeeded, and the message is one
        // line with the view's id, class and name.
        Assert.Equal("Failed to convert view #52 (View3D \"Broken\")\n", message);
    }
}

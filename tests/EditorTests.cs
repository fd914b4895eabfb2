/*
 * Drives the RunEdit level editor through scripted user actions and checks what results in the
 * data store, the saved JSON file, the workspace scene and the window text that Host.Look reports.
 * Each test gets a fresh data folder from the GameTest base and then loads the RunEdit scene in
 * the constructor. Actions run in order through Do, and many steps depend on earlier ones having
 * made an item current or filtered a list. The last tests call the REUtility helpers, the settings
 * and the window class directly, without going through the GUI.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using RunEdit;
using SimpleJSON;
using TappyPlane;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
    public EditorTests()
    {
        Start("RunEdit");
    }

    /// <summary>
    /// Projects the items to their names in the store's own order, so the assertions also check
    /// list order.
    /// </summary>
    static string[] Names(System.Collections.Generic.IEnumerable<REBaseInstance> items)
    {
        return items.Select(item => item.Name).ToArray();
    }

    [Fact]
    public void CreateSegment_JoinsTheListAndWorkspaceAndIsSaved_ANameInUseIsRefused()
    {
        // A new segment's name field starts with a numbered default, index 0 here because the
        // store is still empty.
        Do("click Create Segment");
        Assert.Contains("field: New Segment 0", Host.Look());
        Do("type Castle", "click Create");
        Assert.Equal(new[] { "Castle" }, Names(REDataStore.Instance.Segments));
        Assert.NotNull(Scenes.Find("Castle"));
        // Creating saves at once, so the JSON file at REDataStore.FilePath already holds the new
        // name.
        Assert.Contains("\"Name\":\"Castle\"", File.ReadAllText(REDataStore.FilePath));

        // Typing a taken name shows the warning straight away, and Create is then refused: the
        // store keeps one segment and the window stays open.
        Do("click Create Segment", "type Castle");
        Assert.Contains("Name already in use.", Host.Look());
        Do("click Create", "look");
        Assert.Single(REDataStore.Instance.Segments);
        Assert.Contains("[window: Create Segment]", Host.Look());
    }

    [Fact]
    public void CreateTile_GoesToTheWorkspaceOrTheCurrentSegment_NamesAreUniqueAcrossAllTiles()
    {
        // With no segment made yet, the new tile is placed in the workspace scene.
        Do("click Create Tile", "type Door", "click Create");
        Assert.NotNull(Scenes.Find("Door"));

        Do("click Create Segment", "type Castle", "click Create");
        // Tile names are checked against every tile, so Door is refused even though it lives in
        // the workspace and not in the segment.
        Do("click Create Tile", "type Door");
        Assert.Contains("Name already in use.", Host.Look());
        // With Castle current, the new tile joins both the global tile list and the segment's own
        // list, and nothing is added to the scene.
        Do("type Gate", "click Create");
        Assert.Equal(new[] { "Door", "Gate" }, Names(REDataStore.Instance.Tiles));
        Assert.Equal(new[] { "Gate" }, Names(REDataStore.Instance.Segments[0].Tiles));
        Assert.Null(Scenes.Find("Gate"));
    }

    [Fact]
    public void Rename_RenamesTheCurrentItemAndSaves_AClashIsRefused()
    {
        Do("click Create Tile", "type Door", "click Create");
        Do("click Create Segment", "type A", "click Create", "click Create Segment", "type B", "click Create");
        // Rename acts on the current item, and B is current because it was created last, so the
        // field starts as B.
        Do("click Rename");
        Assert.Contains("field: B", Host.Look());
        // A belongs to the other segment, so this rename is refused and both names stay as they
        // were.
        Do("type A", "click Rename", "look");
        Assert.Equal(new[] { "A", "B" }, Names(REDataStore.Instance.Segments));
        Do("type C", "click Rename");
        Assert.Equal(new[] { "A", "C" }, Names(REDataStore.Instance.Segments));
        Assert.Contains("\"Name\":\"C\"", File.ReadAllText(REDataStore.FilePath));

        // Clicking the tile makes it current, so Rename now applies to the tile instead of the
        // segment.
        Do("click Door", "click Rename", "type Handle", "click Rename");
        Assert.Equal(new[] { "Handle" }, Names(REDataStore.Instance.Tiles));
    }

    [Fact]
    public void SegmentExplorer_SearchesSelectsTogglesAddsAndDeletes()
    {
        var deleted = string.Empty;
        Do("click Create Segment", "type City", "click Create", "click Create Segment", "type Park", "click Create");
        // The handler joins the deleted name with the tile flag, so a deleted segment gives
        // "ParkFalse".
        REDataStore.Instance.OnDeleteResponse += (name, isTile) => deleted = name + isTile;
        // The search is case-sensitive: Ci matches City, ci matches nothing, and an empty search
        // lists every segment again.
        Do("click Segment Explorer", "type Ci", "look");
        Assert.Contains("label: City", Host.Look());
        Assert.DoesNotContain("Park", Host.Look());
        Do("type ci", "look");
        Assert.DoesNotContain("City", Host.Look());
        // After the search is cleared, the Test toggle marks City, the first segment, to be
        // tested.
        Do("type", "look", "click  Test");
        Assert.True(REDataStore.Instance.Segments[0].ShouldTest);

        // Add To Workspace makes City current, so the tile created next goes into City's list.
        Do("click City", "click Add To Workspace", "click Create Tile", "type Gate", "click Create");
        Assert.Equal(new[] { "Gate" }, Names(REDataStore.Instance.Segments[0].Tiles));

        // The selected entry is drawn as a black styled label.
        Do("click Park", "look");
        Assert.Contains("styled label (black): Park", Host.Look());
        Do("click Delete", "look");
        Assert.Equal("ParkFalse", deleted);
        Assert.Equal(new[] { "City" }, Names(REDataStore.Instance.Segments));
        Assert.DoesNotContain("Park", Host.Look());

        // The filter Ci matches both City and Cistern; deleting City leaves Cistern still listed
        // under the same filter.
        Do("click Create Segment", "type Cistern", "click Create", "click Segment Explorer", "type Ci", "click City", "click Delete", "look");
        Assert.DoesNotContain("City", Host.Look());
        Assert.Contains("label: Cistern", Host.Look());
    }

    [Fact]
    public void TileExplorer_SearchesAddsToTheCurrentSegmentAndDeletesFromEverySegment_ThenDropsTheSelection()
    {
        Do("click Create Tile", "type Door", "click Create", "click Create Tile", "type Wall", "click Create");
        Do("click Create Segment", "type Castle", "click Create");
        // Filter Do hides Wall; Add To Segment then puts the selected tile into the current
        // segment, Castle.
        Do("click Tile Explorer", "type Do", "look");
        Assert.DoesNotContain("Wall", Host.Look());
        Do("click Door", "click Add To Segment");
        Assert.Equal(new[] { "Door" }, Names(REDataStore.Instance.Segments[0].Tiles));

        // Deleting a tile removes it from the global list and from every segment that holds it.
        Do("click Door", "click Delete");
        Assert.Equal(new[] { "Wall" }, Names(REDataStore.Instance.Tiles));
        Assert.Empty(REDataStore.Instance.Segments[0].Tiles);
        // The deletion also drops the selection, so Add To Workspace has nothing to add and Door
        // never reaches the scene.
        Do("look", "click Add To Workspace", "look");
        Assert.Null(Scenes.Find("Door"));
    }

    [Fact]
    public void LogsWindow_ColoursEachLogByType_AndKeepsAtMostMaxDebugLogs()
    {
        // Unity's own Debug calls reach the log window too, where warnings are drawn yellow and
        // errors red.
        Debug.Log("plain");
        Debug.LogWarning("careful");
        Debug.LogError("broken");
        Do("click Logs");
        var look = Host.Look();
        Assert.Contains("label: plain", look);
        Assert.Contains("label (yellow): careful", look);
        Assert.Contains("label (red): broken", look);

        // The loop adds MaxDebugLogs + 1 entries after the three above; keeping only the newest
        // MaxDebugLogs drops those three and entry 0, which leaves entry 1 first.
        for (var i = 0; i <= RESettings.MaxDebugLogs; i++)
            AVDebug.Log("entry " + i);
        Assert.Equal(RESettings.MaxDebugLogs, REMain.DebugLogs.Count);
        Assert.Equal("entry 1", REMain.DebugLogs[0].Message);
    }

    [Fact]
    public void GlobalCoinSettings_ChangeTheSettingsOncePerChangedValue_TextThatIsNoNumberChangesNothing()
    {
        var changes = 0;
        // RESettings is static, so the finally block removes the handler and restores the two
        // values this test changes.
        RESettings.OnCoinSettingsChanged = () => changes++;
        try
        {
            // Each field is found by clicking its current value, and typing replaces that value.
            Do("click Global Coin Settings", "click 8", "type 12");
            Assert.Equal(12f, RESettings.CoinLength);
            Do("click 4", "type 6.7");
            Assert.Equal(6, RESettings.CoinNumberPerSpawn);
            // Text that is not a number leaves the curve at 0.8 and raises nothing, so the total
            // is two changes: length 8 to 12 and count 4 to 6.
            Do("click 0.8", "type abc");
            Assert.Equal(0.8f, RESettings.CoinHeightCurve);
            Do("look");
            Assert.Equal(2, changes);
        }
        finally
        {
            RESettings.OnCoinSettingsChanged = null;
            RESettings.CoinLength = 8;
            RESettings.CoinNumberPerSpawn = 4;
        }
    }

    /// <summary>
    /// A window placed mostly off screen, with its rectangle exposed so the test can see where Open
    /// moves it.
    /// </summary>
    class OffScreenWindow : BaseWindow
    {
        public OffScreenWindow()
        {
            m_WindowRect = new Rect(1915, -50, 400, 150);
        }

        public Rect WindowRect { get { return m_WindowRect; } }
    }

    [Fact]
    public void Windows_CloseAfterTheGUIPass_ReopenOnScreen_OnePerType_DestroyAllDropsThem()
    {
        // Clicking X closes the window, but it is still drawn until the next GUI pass, after which
        // the look no longer lists it.
        Do("click Logs", "click X");
        Assert.Contains("[window: Logs]", Host.Look());
        Do("look");
        Assert.DoesNotContain("[window: Logs]", Host.Look());

        var window = BaseWindow.GetWindow<OffScreenWindow>();
        Assert.Same(window, BaseWindow.GetWindow<OffScreenWindow>());
        // Opening pulls the rectangle back on screen, x from 1915 to 880 and y from -50 to 0, and
        // keeps its size.
        window.Open();
        Assert.Equal(new Rect(880, 0, 400, 150), window.WindowRect);

        BaseWindow.DestroyAllWindows();
        Assert.NotSame(window, BaseWindow.GetWindow<OffScreenWindow>());
    }

    [Fact]
    public void EditorData_SurvivesARestartOfTheEditor()
    {
        Do("click Create Tile", "type Door", "click Create", "click Create Segment", "type Castle", "click Create");
        Do("click Tile Explorer", "click Door", "click Add To Segment", "click Segment Explorer", "click  Test");

        // Quitting writes the store, and the test flag is saved as the string True.
        Host.Quit();
        Assert.Contains("\"ShouldTest\":\"True\"", File.ReadAllText(REDataStore.FilePath));
        Start("RunEdit");
        // After reloading, the segment's tile is the same object as the global tile entry, not a
        // separate copy.
        var segment = REDataStore.Instance.Segments.Single();
        Assert.Equal("Castle", segment.Name);
        Assert.True(segment.ShouldTest);
        Assert.Same(REDataStore.Instance.Tiles.Single(), segment.Tiles.Single());
    }

    [Fact]
    public void JSONParsing_DefaultsWhereAbsent_BoolAsTrue_Vec3WithTwoDecimals_NumbersWithADotInEveryCulture()
    {
        var builder = new StringBuilder("{");
        // Booleans are written as quoted strings, integers bare, and vectors as one quoted string
        // of three numbers with two decimals, so 2.555 becomes 2.56.
        REUtility.JSONParsing.AppendKeyValueJSONPair("b", true, builder);
        builder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("i", 7, builder);
        builder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("v", new Vector3(1, 2.555f, -3), builder);
        builder.Append("}");
        Assert.Equal("{\"b\":\"True\",\"i\":7,\"v\":\"1.00,2.56,-3.00\"}", builder.ToString());

        var node = JSON.Parse(builder.ToString());
        // SafeParse returns the parsed value when the key exists, and the given default when the
        // key is absent or the node is null.
        Assert.True(REUtility.JSONParsing.SafeParse(node, "b", false));
        Assert.Equal(7, REUtility.JSONParsing.SafeParse(node, "i", 0));
        Assert.Equal(new Vector3(1, 2.56f, -3), REUtility.JSONParsing.SafeParse(node, "v", Vector3.zero));
        Assert.Equal(2.5f, REUtility.JSONParsing.SafeParse(node, "absent", 2.5f));
        Assert.Equal(5, REUtility.JSONParsing.SafeParse(null, "i", 5));
        // A vector string needs three comma-separated parts, and two parts make the parser index
        // past the end.
        Assert.Throws<IndexOutOfRangeException>(() => REUtility.JSONParsing.JSONToVec3("1,2"));

        var culture = CultureInfo.CurrentCulture;
        // A copy of the invariant culture with a comma as decimal separator shows that numbers are
        // still written and read with a dot.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        try
        {
            builder.Clear();
            REUtility.JSONParsing.AppendKeyValueJSONPair("f", 2.5f, builder);
            Assert.Equal("\"f\":2.5", builder.ToString());
            // Vec3ToJSON wraps its text in quotes, which Trim removes before JSONToVec3 reads it
            // back.
            Assert.Equal(new Vector3(1, 2.56f, -3), REUtility.JSONParsing.JSONToVec3(REUtility.JSONParsing.Vec3ToJSON(new Vector3(1, 2.555f, -3)).Trim('"')));
        }
        finally
        {
            // The current culture is restored so that the comma setting cannot reach later tests
            // on this thread.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SceneHelpers_CollidersOnce_SelectorsKeepTheirLink_BoundsFitTheColliders_Triangles_Modifiers()
    {
        var go = new GameObject("Repository");
        var part = new GameObject("Part");
        part.transform.parent = go.transform;
        // Two vertices with 36 zero indices: the bounds come from the vertices, and the triangle
        // count is 36 / 3 = 12.
        part.AddComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { new Vector3(2, 2, 2), new Vector3(4, 4, 4) },
            triangles = new int[36]
        };
        REUtility.ApplyMeshCollidersToGameObject(go);
        REUtility.ApplyMeshCollidersToGameObject(go);
        Assert.Single(go.GetComponentsInChildren<MeshCollider>());

        var tile = new RETileData { Name = "Door" };
        REUtility.ApplyMouseSelectorsToGameObject(go, tile);
        // A second call with another tile keeps the first link on the selector that already
        // exists.
        REUtility.ApplyMouseSelectorsToGameObject(go, new RETileData());
        Assert.Same(tile, part.GetComponent<RESelectableObject>().REObject);

        Vector3 min, max;
        REUtility.CalculateColliderBounds(go, out min, out max);
        Assert.Equal(new Vector3(2, 2, 2), min);
        Assert.Equal(new Vector3(4, 4, 4), max);
        Assert.Equal(12, REUtility.CalculateObjectTriangleCount(go));

        // The modifier checks only see keys pressed in the current frame, so both read false after
        // Host.Frame.
        Input.PressKey(KeyCode.RightCommand);
        Input.PressKey(KeyCode.LeftShift);
        Assert.True(REUtility.CommandControlHeld());
        Assert.True(REUtility.ShiftHeld());
        Host.Frame();
        Assert.False(REUtility.CommandControlHeld());
        Assert.False(REUtility.ShiftHeld());
    }
}

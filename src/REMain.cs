using System;
using System.Collections.Generic;
using RunEdit;
using TappyPlane;
using UnityEngine;

/// <summary>
/// The editor's start, in the RunEdit scene: draws the toolbox column and the windows, keeps the
/// workspace and the current item, and collects every log for the Logs window.
/// </summary>
public class REMain : MonoBehaviour
{
    public class DebugLog
    {
        public LogType LType;
        public string Message;
    }

    public static REMain Instance;

    /// <summary>
    /// Every log since the start, oldest first, at most RESettings.MaxDebugLogs.
    /// </summary>
    public static List<DebugLog> DebugLogs = new List<DebugLog>();

    /// <summary>
    /// Work the windows queue while they draw; it runs and is cleared after each GUI pass.
    /// </summary>
    public List<Action> PendingGUIOperations = new List<Action>();

    private List<GameObject> m_Workspace = new List<GameObject>();
    private REBaseInstance m_CurrentItem;
    private RESegmentInstance m_CurrentSegment;

    void Awake()
    {
        Instance = this;
        Application.RegisterLogCallback(OnLog);
        REDataStore.Instance = new REDataStore();
        REDataStore.Instance.OnDeleteResponse += OnDeleteResponse;
    }

    /// <summary>
    /// Saves what changed without a save of its own, such as the Test toggles.
    /// </summary>
    void OnDestroy()
    {
        REDataStore.Instance.Save();
        Application.RegisterLogCallback(null);
        BaseWindow.DestroyAllWindows();
    }

    private void OnLog(string message, string stackTrace, LogType type)
    {
        DebugLogs.Add(new DebugLog { LType = type, Message = message });
        if (DebugLogs.Count > RESettings.MaxDebugLogs)
        {
            DebugLogs.RemoveAt(0);
        }
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, RESettings.ToolboxWidth, Screen.height));
        if (GUILayout.Button("Segment Explorer"))
        {
            BaseWindow.GetWindow<SegmentExplorerWindow>().Open();
        }
        if (GUILayout.Button("Tile Explorer"))
        {
            BaseWindow.GetWindow<TileExplorerWindow>().Open();
        }
        if (GUILayout.Button("Create Segment"))
        {
            BaseWindow.GetWindow<CreateSegmentDialog>().Open();
        }
        if (GUILayout.Button("Create Tile"))
        {
            var dialog = BaseWindow.GetWindow<CreateTileDialog>();
            dialog.SegmentToAddTo = m_CurrentSegment;
            dialog.Open();
        }
        if (GUILayout.Button("Rename") && m_CurrentItem != null)
        {
            var dialog = BaseWindow.GetWindow<RenameDialog>();
            dialog.OriginalName = m_CurrentItem.Name;
            dialog.IsTile = m_CurrentItem is RETileData;
            dialog.Open();
        }
        if (GUILayout.Button("Logs"))
        {
            BaseWindow.GetWindow<DebugLogWindow>().Open();
        }
        if (GUILayout.Button("Global Coin Settings"))
        {
            BaseWindow.GetWindow<GlobalCoinSettingsWindow>().Open();
        }
        GUILayout.EndArea();

        BaseWindow.DrawAllWindows();

        var operations = PendingGUIOperations.ToArray();
        PendingGUIOperations.Clear();
        foreach (var operation in operations)
        {
            operation();
        }
    }

    public List<RESegmentInstance> GetMasterSegmentList()
    {
        return REDataStore.Instance.Segments;
    }

    public List<RETileData> GetMasterTileList()
    {
        return REDataStore.Instance.Tiles;
    }

    public void CreateNewSegmentInWorkspace(string name)
    {
        var segment = new RESegmentInstance { Name = name };
        REDataStore.Instance.Segments.Add(segment);
        REDataStore.Instance.Save();
        AddToWorkspace(segment);
    }

    public void CreateNewTileInSegment(RESegmentInstance segment, string name)
    {
        var tile = AddNewTile(name);
        segment.Tiles.Add(tile);
        REDataStore.Instance.Save();
        Select(tile);
        BaseWindow.ReportRefreshRequired();
    }

    public void CreateNewTileInWorkspace(string name)
    {
        var tile = AddNewTile(name);
        REDataStore.Instance.Save();
        AddToWorkspace(tile);
    }

    private static RETileData AddNewTile(string name)
    {
        var tile = new RETileData { Name = name };
        REDataStore.Instance.Tiles.Add(tile);
        return tile;
    }

    /// <summary>
    /// Places the item in the workspace, with a blank mesh standing in for its model so that a
    /// click on it selects it, and makes it current.
    /// </summary>
    public void AddToWorkspace(REBaseInstance item)
    {
        var go = new GameObject(item.Name);
        go.AddComponent<MeshFilter>().mesh = new Mesh();
        REUtility.ApplyMeshCollidersToGameObject(go);
        REUtility.ApplyMouseSelectorsToGameObject(go, item);
        m_Workspace.Add(go);

        Select(item);
        BaseWindow.ReportRefreshRequired();
    }

    public void AddToSegment(RETileData tile)
    {
        if (m_CurrentSegment != null)
        {
            m_CurrentSegment.Tiles.Add(tile);
            REDataStore.Instance.Save();
            BaseWindow.ReportRefreshRequired();
        }
    }

    /// <summary>
    /// Makes the item current; a segment also becomes the one new tiles go into.
    /// </summary>
    public void Select(REBaseInstance item)
    {
        m_CurrentItem = item;
        if (item is RESegmentInstance)
        {
            m_CurrentSegment = (RESegmentInstance)item;
        }
    }

    private void OnDeleteResponse(string name, bool isTile)
    {
        if (IsItem(m_CurrentItem, name, isTile))
        {
            m_CurrentItem = null;
        }
        if (IsItem(m_CurrentSegment, name, isTile))
        {
            m_CurrentSegment = null;
        }
        foreach (var go in m_Workspace)
        {
            if (go != null && IsItem(go.GetComponent<RESelectableObject>().REObject, name, isTile))
            {
                Destroy(go);
            }
        }
        PendingGUIOperations.Add(BaseWindow.ReportRefreshRequired);
    }

    private static bool IsItem(REBaseInstance item, string name, bool isTile)
    {
        return item != null && item.Name == name && (item is RETileData) == isTile;
    }
}

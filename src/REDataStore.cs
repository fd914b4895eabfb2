/*
 * Reads the file once, in the constructor, and rewrites it whole after each change made through
 * this class. Tiles are loaded before segments so that a segment's tile names can be looked up.
 * The segment then holds the same tile object as the master list, so a tile rename shows in every
 * segment that uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SimpleJSON;
using TappyPlane;
using UnityEngine;

/// <summary>
/// Owns the master tile and segment lists and keeps them in one JSON file, so that they survive a
/// restart of the editor. A segment's tiles are written by name and found again in the tile list.
/// </summary>
public class REDataStore
{
    public static REDataStore Instance;

    public List<RETileData> Tiles = new List<RETileData>();
    public List<RESegmentInstance> Segments = new List<RESegmentInstance>();

    /// <summary>
    /// Raised after a delete, with the name and whether it was a tile.
    /// </summary>
    public event Action<string, bool> OnDeleteResponse;

    public static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "RunEditData.json"); }
    }

    public REDataStore()
    {
        Load();
    }

    /// <summary>
    /// Removes every entry with the name, duplicates included, and a deleted tile also leaves every
    /// segment. The event is raised only after the save.
    /// </summary>
    public void Delete(string name, bool isTile)
    {
        if (isTile)
        {
            Tiles.RemoveAll(tile => tile.Name == name);
            foreach (var segment in Segments)
            {
                segment.Tiles.RemoveAll(tile => tile.Name == name);
            }
        }
        else
        {
            Segments.RemoveAll(segment => segment.Name == name);
        }
        Save();

        if (OnDeleteResponse != null)
        {
            OnDeleteResponse(name, isTile);
        }
    }

    public void Rename(string oldName, string newName, bool isTile)
    {
        // Only the first item with the old name is renamed; if none matches, nothing changes and
        // nothing is saved.
        REBaseInstance item = isTile ? (REBaseInstance)Tiles.Find(tile => tile.Name == oldName) : Segments.Find(segment => segment.Name == oldName);
        if (item != null)
        {
            item.Name = newName;
            Save();
        }
    }

    public void Save()
    {
        // Output shape:
        // {"Tiles":[{"Name":...}],"Segments":[{"Name":...,"ShouldTest":...,"Tiles":[{"Name":...}]}]},
        // and segment tiles keep only their names.
        var builder = new StringBuilder("{\"Tiles\":");
        AppendTiles(Tiles, builder);
        builder.Append(",\"Segments\":[");
        for (var i = 0; i < Segments.Count; i++)
        {
            // A comma goes before every element but the first.
            builder.Append(i == 0 ? "{" : ",{");
            REUtility.JSONParsing.AppendKeyValueJSONPair("Name", Segments[i].Name, builder);
            builder.Append(",");
            REUtility.JSONParsing.AppendKeyValueJSONPair("ShouldTest", Segments[i].ShouldTest, builder);
            builder.Append(",\"Tiles\":");
            AppendTiles(Segments[i].Tiles, builder);
            builder.Append("}");
        }
        builder.Append("]}");

        // Creates the data folder if it is absent, and does nothing when it already exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, builder.ToString());
    }

    private static void AppendTiles(List<RETileData> tiles, StringBuilder builder)
    {
        builder.Append("[");
        for (var i = 0; i < tiles.Count; i++)
        {
            builder.Append(i == 0 ? "{" : ",{");
            REUtility.JSONParsing.AppendKeyValueJSONPair("Name", tiles[i].Name, builder);
            builder.Append("}");
        }
        builder.Append("]");
    }

    private void Load()
    {
        // Without a file, both lists stay empty.
        if (!File.Exists(FilePath))
            return;

        JSONNode root = JSON.Parse(File.ReadAllText(FilePath));
        foreach (JSONNode tileNode in root["Tiles"].Childs)
        {
            Tiles.Add(new RETileData { Name = tileNode["Name"].Value });
        }
        foreach (JSONNode segmentNode in root["Segments"].Childs)
        {
            var segment = new RESegmentInstance
            {
                Name = segmentNode["Name"].Value,
                ShouldTest = REUtility.JSONParsing.SafeParse(segmentNode, "ShouldTest", false)
            };
            foreach (JSONNode tileNode in segmentNode["Tiles"].Childs)
            {
                // Resolved against the tiles loaded above: a name missing from the master list is
                // dropped from the segment, and with duplicate names the first tile wins.
                var tile = Tiles.Find(t => t.Name == tileNode["Name"].Value);
                if (tile != null)
                {
                    segment.Tiles.Add(tile);
                }
            }
            Segments.Add(segment);
        }
    }
}

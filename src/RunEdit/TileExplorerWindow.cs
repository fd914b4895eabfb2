/*
 * Draws an editor window listing master tiles by name, with a search filter, click selection, and
 * buttons to add the selected tile to the workspace or to a segment, or to delete it. Tiles are
 * copied from m_MainInstance on Open. Edits made while drawing are queued on
 * m_MainInstance.PendingGUIOperations and applied later. A delete result from REDataStore clears
 * the selection when it names the selected tile.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RunEdit
{
    public class TileExplorerWindow : BaseWindow
    {
        /// <summary>
        /// Null means no tile is picked, which disables all three actions.
        /// </summary>
        private RETileData m_SelectedTile = null;

		/// <summary>
		/// Filled by Open; drawing reads it, so it must not be used before Open.
		/// </summary>
		private List<RETileData> m_CachedMasterTiles = null;

		private string m_SearchTerm = string.Empty;
		/// <summary>
		/// Rebuilt only for non-empty terms and shown only then.
		/// </summary>
		private List<RETileData> m_SearchList = new List<RETileData>();

		public TileExplorerWindow()
		{
			m_WindowName = "Tile Explorer";
			m_WindowRect = new Rect(
				RESettings.ToolboxWidth, 
				Screen.height - RESettings.ExplorerHeight, 
				RESettings.ExplorerWidth,
				RESettings.ExplorerHeight);
			
			m_DragAreaRect = new Rect(
				0.0f,
				0.0f,
				245.0f,
				28.0f);
			
			UpdateCloseButtonRect();
			
			// Hooked here so tile deletes reported by the store reach this window.
			REDataStore.Instance.OnDeleteResponse += OnDeleteResponse;
		}

        public override void Open()
        {
            m_CachedMasterTiles = m_MainInstance.GetMasterTileList();
            // Matches on Name; an empty term keeps every tile.
            m_SearchList = m_CachedMasterTiles.FindAll(tile => tile.Name.Contains(m_SearchTerm));
            m_SelectedTile = null;

            base.Open();
        }

		protected override void _DrawWindow(int index)
		{
            base._DrawWindow(index);
			
			// search
			GUILayout.BeginHorizontal();
			REUtility.Label("Search:");
			// The typed value is applied later through the queue, not in this pass.
			string tempSearch = GUILayout.TextArea (m_SearchTerm,GUILayout.Width(200f));
			if (tempSearch != m_SearchTerm) {
				m_MainInstance.PendingGUIOperations.Add(() => 
			        {
						m_SearchTerm = tempSearch; 
						
			        // An empty term leaves the old filtered list as it is, since the full list is
			        // shown instead.
			        if(m_SearchTerm != string.Empty)
			        {
			        m_SearchList.Clear();
			        
			        for(int a = 0; a < m_CachedMasterTiles.Count ; a++)
			        {
			        if(m_CachedMasterTiles[a].Name.Contains(m_SearchTerm))
			        {
			        m_SearchList.Add(m_CachedMasterTiles[a]);
			        }
			        }
			        }
			        });
			       
			}
			GUILayout.EndHorizontal();
			
			
			// tile list
			m_ScrollVector = GUILayout.BeginScrollView(m_ScrollVector, GUI.skin.box);
			if(m_SearchTerm == string.Empty)
			{
				DrawTileExplorerTileList(m_CachedMasterTiles);
			}
			else
			{
				DrawTileExplorerTileList(m_SearchList);
			}
			
            GUILayout.EndScrollView();
            // This rectangle bounds where clicks may select a tile.
            m_ScrollViewRect = GUILayoutUtility.GetLastRect();

            // add to workspace
			GUILayout.BeginHorizontal();
			// Each button is drawn before the selection check, so it shows every frame.
			if (GUILayout.Button("Add To Workspace") && m_SelectedTile != null)
            {
				m_MainInstance.PendingGUIOperations.Add(() => m_MainInstance.AddToWorkspace(m_SelectedTile));
            }

            // add to segment
			if (GUILayout.Button("Add To Segment") && m_SelectedTile != null)
            {
				// The queued lambda reads m_SelectedTile when it runs, not when the button was
				// clicked.
				m_MainInstance.PendingGUIOperations.Add(() => m_MainInstance.AddToSegment(m_SelectedTile));
            }
			GUILayout.EndHorizontal();

			// delete button
			if (GUILayout.Button("Delete", RESettings.ButtonRedStyle) && m_SelectedTile != null)
			{
				// true tells the store and OnDeleteResponse that this is a tile.
				m_MainInstance.PendingGUIOperations.Add(() => REDataStore.Instance.Delete(m_SelectedTile.Name, true));
			}
        }

		private void DrawTileExplorerTileList(List<RETileData> list)
		{
			for(int a = 0; a < list.Count; a++)
            {
                if (m_SelectedTile == list[a])
                {
                    REUtility.Label(list[a].Name, RESettings.LabelSelectedStyle);
                }
                else
                {
                	REUtility.Label(list[a].Name);
                }

				// Each closure needs its own index copy rather than the shared loop variable.
				int index = a;
				REUtility.CheckLastGUIObjectMouseDown(
					() =>
					{
						m_MainInstance.PendingGUIOperations.Add(
							() => 
							{ 
								// Selection happens only if the mouse lies inside the scroll view.
								if(m_ScrollViewRect.Contains(m_CurrentMousePos))
								{
									m_SelectedTile = list[index]; 
								}
							}
						);
					});
            }
		}
		
		/// <summary>
		/// Ignores segment deletes; for the selected tile, it removes the tile from the filtered
		/// list and clears the selection.
		/// </summary>
		private void OnDeleteResponse(string name, bool isTile)
		{
			if(isTile == true)
			{
				if(m_SelectedTile != null && m_SelectedTile.Name == name)
				{
					m_SearchList.Remove(m_SelectedTile);
					m_SelectedTile = null;
				}
			}
		}
    }
}

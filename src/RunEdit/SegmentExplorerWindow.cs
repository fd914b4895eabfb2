/*
 * Draws an editor window that lists master segments, lets the user filter them by a search term,
 * pick one, mark any of them for testing, and add the picked one to the workspace or delete it.
 * The list is copied from m_MainInstance when the window opens or is told to refresh. Search,
 * selection and button actions are queued on m_MainInstance.PendingGUIOperations instead of
 * running during drawing, so state changes outside the GUI pass that detected them. Delete results
 * come back through REDataStore's OnDeleteResponse event.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RunEdit
{
    public class SegmentExplorerWindow : BaseWindow
    {
        /// <summary>
        /// Null means nothing is picked, and then both action buttons do nothing.
        /// </summary>
        private RESegmentInstance m_SelectedSegment = null;

		/// <summary>
		/// Null until Open runs, and drawing reads its Count, so Open must come first.
		/// </summary>
		private List<RESegmentInstance> m_CachedMasterSegments = null;

		private string m_SearchTerm = string.Empty;
		/// <summary>
		/// Filtered subset, drawn only while the search term is not empty.
		/// </summary>
		private List<RESegmentInstance> m_SearchList = new List<RESegmentInstance>();

		public SegmentExplorerWindow()
		{
			m_WindowName = "Segment Explorer";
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

			// Lets a confirmed delete of the selected segment drop it from the filtered list.
			REDataStore.Instance.OnDeleteResponse += OnDeleteResponse;
		}

        public override void Open()
        {
			m_CachedMasterSegments = m_MainInstance.GetMasterSegmentList();
			// Reapplies the current term to the fresh list; with an empty term, Contains matches
			// every segment.
			m_SearchList = m_CachedMasterSegments.FindAll(segment => segment._GetHeirarchyName().Contains(m_SearchTerm));

            // The old pick may not be in the new list, so the selection is cleared.
            m_SelectedSegment = null;

            base.Open();
        }

		protected override void OnRequiresRefresh()
		{
			m_CachedMasterSegments = m_MainInstance.GetMasterSegmentList();
			m_SearchList = m_CachedMasterSegments.FindAll(segment => segment._GetHeirarchyName().Contains(m_SearchTerm));

			m_SelectedSegment = null;
		}

		protected override void _DrawWindow(int index)
		{
            base._DrawWindow(index);
			
			// search
			GUILayout.BeginHorizontal();
			REUtility.Label("Search:");
			string tempSearch = GUILayout.TextArea (m_SearchTerm,GUILayout.Width(200f));
			// The lambda captures this frame's text, and the field updates when the queued
			// operation runs.
			if (tempSearch != m_SearchTerm) {
				m_MainInstance.PendingGUIOperations.Add(() => 
			        {
						m_SearchTerm = tempSearch; 
						
						// Clearing the search skips the rebuild, because an empty term draws the
						// full cached list instead.
						if(m_SearchTerm != string.Empty)
						{
							m_SearchList.Clear();
							
							for(int a = 0; a < m_CachedMasterSegments.Count ; a++)
							{
								if(m_CachedMasterSegments[a]._GetHeirarchyName().Contains(m_SearchTerm))
								{
									m_SearchList.Add(m_CachedMasterSegments[a]);
								}
							}
						}
			        });
			       
			}
			GUILayout.EndHorizontal();
			
			
			// segment list
			m_ScrollVector = GUILayout.BeginScrollView(m_ScrollVector, GUI.skin.box);
			if(m_SearchTerm == string.Empty)
			{
				DrawSegmentExplorerSegmentList(m_CachedMasterSegments);
			}
			else
			{
				DrawSegmentExplorerSegmentList(m_SearchList);
			}
			
            GUILayout.EndScrollView();
            // Stores the scroll view's rectangle so the click handler can ignore clicks outside
            // it.
            m_ScrollViewRect = GUILayoutUtility.GetLastRect();

            // add to workspace
			if (GUILayout.Button("Add To Workspace") && m_SelectedSegment != null)
            {
				m_MainInstance.PendingGUIOperations.Add(() => m_MainInstance.AddToWorkspace(m_SelectedSegment));
            }

			// delete button
			if (GUILayout.Button("Delete", RESettings.ButtonRedStyle) && m_SelectedSegment != null)
			{
				// false marks a segment rather than a tile, matching the isTile check in
				// OnDeleteResponse.
				m_MainInstance.PendingGUIOperations.Add(() => REDataStore.Instance.Delete(m_SelectedSegment.Name, false));
			}
        }

		private void DrawSegmentExplorerSegmentList(List<RESegmentInstance> list)
		{
			 for(int a = 0; a < list.Count; a++)
            {
				GUILayout.BeginHorizontal();
				// Written straight to the segment each frame, not queued.
				list[a].ShouldTest = GUILayout.Toggle(list[a].ShouldTest
				                                        ," Test");

                if (m_SelectedSegment == list[a])
                {
					REUtility.Label(list[a]._GetHeirarchyName(), RESettings.LabelSelectedStyle);
                }
                else
                {
					REUtility.Label(list[a]._GetHeirarchyName());
                }

				GUILayout.EndHorizontal();

				// A per-iteration copy, because a closure over a would see the final value
				// list.Count.
				int index = a;
				REUtility.CheckLastGUIObjectMouseDown(
					() =>
					{
						m_MainInstance.PendingGUIOperations.Add(
							() => 
							{ 
								// A mouse-down outside the visible list area does not change the
								// selection.
								if(m_ScrollViewRect.Contains(m_CurrentMousePos))
								{
									m_SelectedSegment = list[index]; 
								}
							}
						);
					});
            }
		}
		
		/// <summary>
		/// Acts only on segment deletes that match the selected segment, and removes it from the
		/// filtered list only.
		/// </summary>
		private void OnDeleteResponse(string name, bool isTile)
		{
			if(isTile == false)
			{
				if(m_SelectedSegment != null && m_SelectedSegment.Name == name)
				{
					m_SearchList.Remove(m_SelectedSegment);
				}
			}
		}
    }
}

/*
 * Dialog that names and creates a new tile, added to SegmentToAddTo when that is set and to the
 * workspace otherwise; names must not match any tile in REMain's master tile list.
 */
using UnityEngine;

namespace RunEdit
{
    public class CreateTileDialog : BaseWindow
    {
        public RESegmentInstance SegmentToAddTo;

        /// <summary>
        /// Holds the tile name being typed.
        /// </summary>
        private string m_NewSegmentName = string.Empty;

        private bool m_IsConflicting;
        
        public CreateTileDialog()
        {
            m_WindowName = "Create Tile";

            m_WindowRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, RESettings.DialogWidth, RESettings.DialogHeight);
            m_DragAreaRect = new Rect(0, 0, 375, 28);
            UpdateCloseButtonRect();
        }

        public override void Open()
        {
            // The default is numbered by the tile count, for example "New Tile 5" when five tiles
            // exist.
            m_NewSegmentName = "New Tile " + REMain.Instance.GetMasterTileList().Count;
            base.Open();
        }

        protected override void _DrawWindow(int index)
        {
            base._DrawWindow(index);

            var newName = GUILayout.TextArea(m_NewSegmentName);
            if (m_NewSegmentName != newName)
            {
                m_NewSegmentName = newName;
                RunDuplicateCheck(newName);
            }
            GUILayout.Space(20);

            if (m_IsConflicting)
            {
                REUtility.Label("Name already in use.");
            }

            if (GUILayout.Button("Create"))
            {
                // Rechecked here so the decision uses the current master list rather than the
                // result from the last edit.
                RunDuplicateCheck(newName);
                if (!m_IsConflicting)
                {
                    // The name check covers every tile in the master list, whichever destination
                    // is chosen.
                    if (SegmentToAddTo != null)
                    {
                        REMain.Instance.CreateNewTileInSegment(SegmentToAddTo, m_NewSegmentName);
                    }
                    else
                    {
                        REMain.Instance.CreateNewTileInWorkspace(m_NewSegmentName);
                    }
                    _Close();
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison; the first match sets the conflict flag and stops the
        /// scan.
        /// </summary>
        private void RunDuplicateCheck(string segmentName)
        {
            var tileList = REMain.Instance.GetMasterTileList();
            for (var i = 0; i < tileList.Count; i++)
            {
                if (tileList[i].Name == segmentName)
                {
                    m_IsConflicting = true;
                    return;
                }
            }
            m_IsConflicting = false;
        }
    }
}

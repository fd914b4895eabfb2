/*
 * Dialog renaming a tile or segment through REDataStore. The caller sets OriginalName and IsTile
 * before calling Open; IsTile picks which master list the new name is checked against.
 */
using UnityEngine;

namespace RunEdit
{
    public class RenameDialog : BaseWindow
    {
        public string OriginalName = string.Empty;

        public bool IsTile;

        private string m_NewName = string.Empty;

        private bool m_IsConflicting;
        
        public RenameDialog()
        {
            m_WindowName = "Rename";

            m_WindowRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, RESettings.DialogWidth, RESettings.DialogHeight);
            m_DragAreaRect = new Rect(0, 0, 375, 28);
            UpdateCloseButtonRect();
        }

        public override void Open()
        {
            // Resets the text field to the current name each time the dialog opens.
            m_NewName = OriginalName;
            base.Open();
        }

        protected override void _DrawWindow(int index)
        {
            base._DrawWindow(index);

            var newName = GUILayout.TextArea(m_NewName);
            if (m_NewName != newName)
            {
                m_NewName = newName;
                RunDuplicateCheck(newName);
            }
            GUILayout.Space(20);

            if (m_IsConflicting)
            {
                REUtility.Label("Name already in use.");
            }

            if (GUILayout.Button("Rename"))
            {
                // OriginalName is itself in the checked list, so pressing Rename without changing
                // the text reports a conflict and renames nothing.
                RunDuplicateCheck(newName);
                if (!m_IsConflicting)
                {
                    REDataStore.Instance.Rename(OriginalName, m_NewName, IsTile);

                    _Close();
                }
            }
        }

        private void RunDuplicateCheck(string segmentName)
        {
            // Names are compared exactly, so changing only the letter case counts as a different
            // name.
            if (IsTile)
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
            else
            {
                var segmentList = REMain.Instance.GetMasterSegmentList();
                for (var i = 0; i < segmentList.Count; i++)
                {
                    if (segmentList[i].Name == segmentName)
                    {
                        m_IsConflicting = true;
                        return;
                    }
                }
                m_IsConflicting = false;
            }
        }
    }
}

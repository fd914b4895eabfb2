/*
 * Dialog that names and creates a new workspace segment, refusing names that match an existing
 * segment in REMain's master list.
 */
using UnityEngine;

namespace RunEdit
{
    public class CreateSegmentDialog : BaseWindow
    {
        private string m_NewSegmentName = string.Empty;

        private bool m_IsConflicting;
        
        public CreateSegmentDialog()
        {
            m_WindowName = "Create Segment";

            m_WindowRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, RESettings.DialogWidth, RESettings.DialogHeight);
            m_DragAreaRect = new Rect(0, 0, 375, 28);
            UpdateCloseButtonRect();
        }

        public override void Open()
        {
            // Suggests a name numbered by the current segment count, for example "New Segment 3"
            // when three exist.
            m_NewSegmentName = "New Segment " + REMain.Instance.GetMasterSegmentList().Count;
            base.Open();
        }

        protected override void _DrawWindow(int index)
        {
            base._DrawWindow(index);

            var newName = GUILayout.TextArea(m_NewSegmentName);
            if (m_NewSegmentName != newName)
            {
                m_NewSegmentName = newName;
                // Rechecks only when the text changes, so the warning follows edits without
                // scanning the list every frame.
                RunDuplicateCheck(newName);
            }
            GUILayout.Space(20);

            if (m_IsConflicting)
            {
                REUtility.Label("Name already in use.");
            }

            if (GUILayout.Button("Create"))
            {
                // Checked again on Create so the decision uses the current master list, not the
                // result from the last edit.
                RunDuplicateCheck(newName);
                if (!m_IsConflicting)
                {
                    REMain.Instance.CreateNewSegmentInWorkspace(m_NewSegmentName);
                    _Close();
                }
            }
        }

        private void RunDuplicateCheck(string segmentName)
        {
            var segmentList = REMain.Instance.GetMasterSegmentList();
            for (var i = 0; i < segmentList.Count; i++)
            {
                // Matching is exact and case-sensitive, so "Seg" and "seg" do not conflict.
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

using UnityEngine;

namespace TappyPlane
{
    /// <summary>
    /// Sits on a collider in the workspace; a click on it makes REObject the current item.
    /// </summary>
    public class RESelectableObject : MonoBehaviour
    {
        public REBaseInstance REObject;

        void OnMouseDown()
        {
            REMain.Instance.Select(REObject);
        }
    }
}

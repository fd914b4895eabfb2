using UnityEngine;

namespace tk2dRuntime
{
    // Implement this on a MonoBehaviour if you need it to force build a sprite collection.
    // It will be called before building any sprite collections in edit mode. 
    // Typically you need this with data driven assets where the dependencies created at
    // the time of writing sprites is not properly visible.
    public interface ISpriteCollectionForceBuild
    {
        // You may be asked if UsesSpriteCollection before ForceBuild is called.
        // Return true if it does, otherwise your component will not be called.
        bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
        /// <summary>
        /// Called only if UsesSpriteCollection returned true for the collection being built.
        /// </summary>
        void ForceBuild();
    }
}

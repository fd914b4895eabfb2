/*
 * Central store for editor layout sizes, camera and object movement rates, polygon limits, grid,
 * colour and coin settings, and the Resources paths of obstacle prefabs. The GUI styles and the
 * line material are built lazily: each cached static stays null until its first read, then is
 * reused. The style getters copy from GUI.skin, which is only usable inside an OnGUI call, so they
 * should first be read there.
 */
using UnityEngine;
using System;

public class RESettings
{
    /// <summary>
    /// Static rather than const, so the modifier key can be reassigned at runtime.
    /// </summary>
    public static KeyCode CreateAndSelectModifier = KeyCode.LeftShift;
    
    /// <summary>
    /// Const values are inlined into the code that uses them, so any assembly that reads one must
    /// be rebuilt after it changes.
    /// </summary>
    public const int HierarchyWidth = 240;    
    public const int InspectorWidth = 270;
    public const int InspectorHeight = 800;
    public const int HeirarchyTabSize = 20;
    public const int ToolboxWidth = 75;
    public const int WindowHeaderHeight = 32;

    public const int ExplorerWidth = 270;
    public const int ExplorerHeight = 400;
    public const int DialogWidth = 400;
    public const int DialogHeight = 150;
    public const int CoinDialogWidth = 200;

    public const float CameraHeightDamping = 20;
    public const float CameraDistanceDamping = 20;
    public const float CameraRotationDamping = 20;
    public const float CameraDefaultHeight = 30f;
    public const float CameraDefaultDistance = 30f;
    public const float CameraRotationSpeed = 140f;
    public const float CameraZoomSpeed = 1f;
    public const float ObjectMoveSpeedZ = 8f;
    public const float ObjectMoveSpeedY = 2f;
    public const float ObjectMoveSpeedX = 4f;
    public const float ObjectMoveSpeedRot = 50f;
    public const float LaneWidth = 1.5f;

    /// <summary>
    /// The warning threshold sits below the error threshold, so 27000 polygons passes the first but
    /// not the second.
    /// </summary>
    public const int PolyCountWarning = 25000;
    public const int PolyCountError = 30000;
    public const int NumTilesToCheckForLimits = 6;

    /// <summary>
    /// The const keeps the starting step available after the mutable Gridstep below has been
    /// changed.
    /// </summary>
    public const float GridStepDefault = 1.5f;
    public static float Gridstep = RESettings.GridStepDefault;

    /// <summary>
    /// Components are RGBA in the 0 to 1 range; an alpha of 0.5 draws the grid half transparent.
    /// </summary>
    public static Color GridColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public static Color LineObstaclePositionColor = new Color(1.0f, 1.0f, 0.5f, 1.0f);
    public static Color BoundsColor = new Color(0.0f,1.0f, 0.5f, 1.0f);

    /// <summary>
    /// These coin values are mutable statics, unlike the constants above.
    /// </summary>
    public static float CoinHeightCurve = 0.8f;
    public static float CoinLength = 8;
    public static int CoinNumberPerSpawn = 4;

    private static GUIStyle m_LabelSelectedStyle = null;
    public static GUIStyle LabelSelectedStyle
    {
        get
        {
            if (m_LabelSelectedStyle == null)
            {
                // Builds a copy of the skin's label style, so changing its font leaves the skin's
                // own label untouched.
                m_LabelSelectedStyle = new GUIStyle(GUI.skin.label);
                // The path is relative to a Resources folder and has no file extension;
                // Resources.Load returns null when nothing is found there.
                m_LabelSelectedStyle.font = (Font)Resources.Load("Editor/Fonts/OpenSans-ExtraBold");
            }

            return m_LabelSelectedStyle;
        }
    }

    static GUIStyle m_ButtonRedStyle = null;
    public static GUIStyle ButtonRedStyle
    {
        get
        {
            if (m_ButtonRedStyle == null)
            {
                m_ButtonRedStyle = new GUIStyle(GUI.skin.button);
                m_ButtonRedStyle.normal.textColor = Color.red;
            }

            return m_ButtonRedStyle;
        }
    }

    private static Material m_LineMaterial = null;
    public static Material LineMaterial
    {
        get 
        {
            // UnityEngine.Object overloads ==, so a destroyed material also compares equal to null
            // and is rebuilt here.
            if (m_LineMaterial == null)
            {
                // Compiles inline ShaderLab source for an alpha-blended pass that writes no depth,
                // culls no faces and takes its colour from the vertex colours.
                m_LineMaterial = new Material( "Shader \"Lines/Colored Blended\" {SubShader { Pass { " +
                        "    Blend SrcAlpha OneMinusSrcAlpha " +
                        "    ZWrite Off Cull Off Fog { Mode Off } " +
                        "    BindChannels {" +
                        "     Bind \"vertex\", vertex Bind \"color\", color }} } }");
                // HideAndDontSave keeps the material and its shader out of the hierarchy, out of
                // saved scenes and safe from scene unloads.
                m_LineMaterial.hideFlags = HideFlags.HideAndDontSave;
                m_LineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
            } 

            return m_LineMaterial;
        }          
    }

    /// <summary>
    /// Null until a listener subscribes, so callers must check it before invoking.
    /// </summary>
    public static System.Action OnCoinSettingsChanged = null;

    public static class ResourceData
    {
        /// <summary>
        /// Prefixes are joined at compile time, so HYDRANT resolves to
        /// "Obstacles/New/metal_barrier_low".
        /// </summary>
        public const string ObstaclePath = "Obstacles/";
        public const string DogObstaclePath = "New/";
        public const string BARRICADE = ObstaclePath + "Pet_Barricade";
        public const string BENCH = ObstaclePath + "Pet_Bench";
        public const string FLYING_BIRDS = ObstaclePath + "Pet_FlyingBirds";
        public const string HYDRANT = ObstaclePath + DogObstaclePath + "metal_barrier_low";
        public const string POND = ObstaclePath + DogObstaclePath +  "tea_cups";
        public const string POST_BOX = ObstaclePath + "Pet_PostBox";
        public const string TELEPHONE_LINE = ObstaclePath + "Pet_TeleophoneLine";
        public const string TRAFFIC_LIGHTS = ObstaclePath + "Pet_TrafficLights";
        public const string TRASH_CAN = ObstaclePath + DogObstaclePath + "cookie_jar";
        public const string TREE = ObstaclePath + "Pet_Tree";
        public const string TREE_BRANCH = ObstaclePath + "Pet_TreeBranch";
        public const string TREE_BRANCH_FLIPPED = ObstaclePath + "Pet_TreeBranchFlipped";
        public const string WOODEN_LOG = ObstaclePath + "Pet_WoodenLog";
        public const string BUNTING = ObstaclePath + DogObstaclePath + "metal_fence";
        public const string BIRD_NEST = ObstaclePath + "Pet_BirdNest";
        public const string RAMP = ObstaclePath + "Pet_Ramp";
        public const string TUNNEL = ObstaclePath + DogObstaclePath + "metal_tunnel";
        public const string HOOP = ObstaclePath + "Pet_Hoop";
        public const string SIGN_DUCK = ObstaclePath + "Pet_DuckSign";
        public const string SLIDE = ObstaclePath + DogObstaclePath + "metal_slide";
        /// <summary>
        /// Ramp prefabs sit in a Ramps subfolder under the obstacle prefix.
        /// </summary>
        public const string RAMP_BLUE_LONG = ObstaclePath + "Ramps/Pet_RampBlueLong";
        public const string RAMP_BLUE_LONG_DOWN = ObstaclePath + "Ramps/Pet_RampBlueLongDown";
        public const string RAMP_BLUE_LONG_PLATFORM = ObstaclePath + "Ramps/Pet_RampBlueLongPlatform";
        public const string RAMP_BLUE_LONG_UP = ObstaclePath + "Ramps/Pet_RampBlueLongUp";
        public const string RAMP_BLUE_SMALL = ObstaclePath + "Ramps/Pet_RampBlueSmall";
        public const string RAMP_BLUE_SMALL_DOWN = ObstaclePath + "Ramps/Pet_RampBlueSmallDown";
        public const string RAMP_BLUE_SMALL_UP = ObstaclePath + "Ramps/Pet_RampBlueSmallUp";
        public const string RAMP_PINK_LONG = ObstaclePath + "Ramps/Pet_RampPinkLong";
        public const string RAMP_PINK_LONG_DOWN = ObstaclePath + "Ramps/Pet_RampPinkLongDown";
        public const string RAMP_PINK_LONG_PLATFORM = ObstaclePath + "Ramps/Pet_RampPinkLongPlatform";
        public const string RAMP_PINK_LONG_UP = ObstaclePath + "Ramps/Pet_RampPinkLongUp";
        public const string RAMP_PINK_SMALL = ObstaclePath + "Ramps/Pet_RampPinkSmall";
        public const string RAMP_PINK_SMALL_DOWN = ObstaclePath + "Ramps/Pet_RampPinkSmallDown";
        public const string RAMP_PINK_SMALL_UP = ObstaclePath + "Ramps/Pet_RampPinkSmallUp";
    }

    /// <summary>
    /// A fixed count limit for debug log entries.
    /// </summary>
    public const int MaxDebugLogs = 5000;
}

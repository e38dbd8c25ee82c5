/*
 * Serves as a scene-wide registry. Awake stores this loader in Instance and fills one static field
 * per script type by searching the scene, and other scripts read those fields instead of searching
 * for themselves. The loader also carries the panel setting whose container records panel scales,
 * which SaveLoadSettings writes to player preferences.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// Finds the scene's scripts in Awake and hands them to every other script through its
    /// static _Instance fields, so it has to wake before them.
    /// </summary>
    public class ConfigurationFilesLoader : MonoBehaviour
    {
        /// <summary>
        /// ChangePanelSize and SaveLoadSettings reach CurrentPanelSetting through this, so both
        /// need this Awake to have run first.
        /// </summary>
        public static ConfigurationFilesLoader Instance;
        public static bool IsDemoMode;

        #region Instances
        /// <summary>
        /// Each field holds the object of its type found at Awake. If the scene has none, or only
        /// inactive ones, the field stays null; with several, FindObjectOfType sets no rule for
        /// which one is returned.
        /// </summary>
        public static GagePanelScript GagePanel_Instance;
        public static StatusPanelScript StatusPanel_Instance;
        public static SnapShotInteraction SnapShotInteraction_Instance;
        public static TrackupViewScript TrackupView_Instance;
        public static OverviewScript Overview_Instance;
        public static SnapShotButtonPanelScript SnapShotButtonPanel_Instance;
        public static CameraControllerScript CameraController_Instance;
        public static AirplaneControllerScript AirplaneController_Instance;
        public static ToolBarScript ToolBar_Instance;
        public static TcpInteraction TcpInteraction_Instance;
        public static FlyPlanLoader FlyPlanLoader_Instance;
        public static FerryPlanLoader FerryPlanLoader_Instance;
        public static TurnRadiusScript TurnRadidus_Instance;
        public static SnapShotPanelManager SnapShotPanelManager_Instance;
        #endregion

        public PanelSetting CurrentPanelSetting = new PanelSetting();
        public int TotalRuns;
        public int TotalAborts;

        void Awake()
        {
            Instance = this;

            // The search runs once. Objects created or activated later are not picked up, and a
            // destroyed one leaves a reference that compares equal to null.
            GagePanel_Instance = FindObjectOfType<GagePanelScript>();
            StatusPanel_Instance = FindObjectOfType<StatusPanelScript>();
            SnapShotInteraction_Instance = FindObjectOfType<SnapShotInteraction>();
            TrackupView_Instance = FindObjectOfType<TrackupViewScript>();
            Overview_Instance = FindObjectOfType<OverviewScript>();
            SnapShotButtonPanel_Instance = FindObjectOfType<SnapShotButtonPanelScript>();
            CameraController_Instance = FindObjectOfType<CameraControllerScript>();
            AirplaneController_Instance = FindObjectOfType<AirplaneControllerScript>();
            ToolBar_Instance = FindObjectOfType<ToolBarScript>();
            TcpInteraction_Instance = FindObjectOfType<TcpInteraction>();
            FlyPlanLoader_Instance = FindObjectOfType<FlyPlanLoader>();
            FerryPlanLoader_Instance = FindObjectOfType<FerryPlanLoader>();
            TurnRadidus_Instance = FindObjectOfType<TurnRadiusScript>();
            SnapShotPanelManager_Instance = FindObjectOfType<SnapShotPanelManager>();
        }
    }
}

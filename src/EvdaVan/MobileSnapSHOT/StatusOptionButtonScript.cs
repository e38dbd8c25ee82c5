/*
 * A single script class drives every button of the on-screen panel option menus. Each button
 * carries its own copy, and OnClick picks the action from the GameObject's name. Awake looks up
 * the photo, navigation and gage panels and the option menus by scene name, and all later methods
 * act on those references. Gage actions go by the shared title label: EnableGagePanelMenu writes
 * the panel name into it, and the move, highlight and size methods later pick the gage by matching
 * that text. Static flags and a shared timer tell other scripts when a panel is being moved and
 * when at least ResetTimer seconds have passed since the last change.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class StatusOptionButtonScript : MonoBehaviour
    {
        #region Singleton Implementation

        /// <summary>
        /// Set in Start by the first instance to start; later instances leave it as is, so it
        /// points at whichever button's copy started first.
        /// </summary>
        public static StatusOptionButtonScript Instance;

        #endregion
        /// <summary>
        /// Seconds that must pass after IsStartTimer is raised before isReset turns true. It is
        /// static, so all instances share it.
        /// </summary>
        public static float ResetTimer = 0.5f;
        /// <summary>
        /// Step handed to ChangePanelSize and ChangeGagePanelSize. With 0.25 the increase buttons
        /// pass 0.25 and the decrease buttons pass -0.25.
        /// </summary>
        public float ScaleAmount = 0.25f;

        private PhotoPanelScript photoPanelScript;
        private NavigationPanelScript navigationPanelScript;
        private GameObject navigationPanelObject;
        private GameObject photoPanelObject;
        private GameObject navigationOptionsMenu;
        private GameObject photoOptionsMenu;
        private GameObject gagePanelOptionsMenu;
        private GameObject airplaneSettingMenu;
        private GameObject altitudeDeviationPanel;
        private GameObject courseDeviationPanel;
        private GameObject crossCoursePanel;
        private GameObject headingPanel;
        private GameObject crossTrackPanel;
        private GameObject mountPanel;
        private GameObject intervalPanel;
        private GameObject gspdPanel;
        private GameObject gpsAltitudePanel;

        /// <summary>
        /// The Move* methods raise this when a panel is made draggable, and DisableAllPanels lowers
        /// it. It is static so other scripts can read it.
        /// </summary>
        public static bool IsMovePanel = false;
        /// <summary>
        /// UpdateOptionMenu recomputes this each frame from the pressed state of the navigation and
        /// photo option menus.
        /// </summary>
        public static bool IsMoveOptionPanel = false;
        
        /// <summary>
        /// Per-instance flag that makes the first CloseOptionsMenu call on this instance leave
        /// OnPanelScript.IsPressed untouched.
        /// </summary>
        private bool _isFirstPressed = true;
        /// <summary>
        /// False while the reset timer runs and after any menu closes; true once ResetTimer seconds
        /// have passed with no new change.
        /// </summary>
        private static bool isReset;

        /// <summary>
        /// Time.time at which the current timer run began. A value of 0 means no run has been
        /// stamped yet, and UpdateResetnTimer uses that as its start signal.
        /// </summary>
        private static float prevResetnTime;
        /// <summary>
        /// Title label of the gage options menu. It is static, so every instance reads and writes
        /// the same label, and its text selects which gage the gage buttons act on.
        /// </summary>
        private static UILabel titlelabel;

        /// <summary>
        /// The Enable*Menu methods and ResetResetTimer raise this to start the timer;
        /// UpdateResetnTimer lowers it when the time is up.
        /// </summary>
        public static bool IsStartTimer;
        private bool onlyStartup;

        #region Getters && Setters

        public GameObject GagePanelOptionsMenu
        {
            get { return gagePanelOptionsMenu; }
        }

        public GameObject AirplaneSettingsMenu
        {
            get { return airplaneSettingMenu; }
        }

        public static bool IsReset
        {
            get { return isReset; }
        }

        #endregion

        #region Unity Callbacks

        /// <summary>
        /// GameObject.Find only returns active objects, so the named panels must be active when
        /// this runs. The photo and navigation scripts stay null when their panel is missing. The
        /// gage options menu must exist, because its title label is read at the end.
        /// </summary>
        void Awake()
        {
            if(GameObject.Find("Photo Panel") != null)
            {
                photoPanelScript = GameObject.Find("Photo Panel").GetComponent<PhotoPanelScript>();
            }
            photoPanelObject = GameObject.Find("Photo Clipped Panel");
            if(GameObject.Find("Navigation Panel") != null)
            {
                navigationPanelScript = GameObject.Find("Navigation Panel").GetComponent<NavigationPanelScript>();
            }
            navigationPanelObject = GameObject.Find("Navigation Clipped Panel");
            
            navigationOptionsMenu = GameObject.Find("Navigation Options Panel");
            photoOptionsMenu = GameObject.Find("Photo Options Panel");
            gagePanelOptionsMenu = GameObject.Find("Gage Options Panel");
            airplaneSettingMenu = GameObject.Find("Airplane Settings Panel");
            altitudeDeviationPanel = GameObject.Find("Altitude Deviation Panel");
            courseDeviationPanel = GameObject.Find("Course Deviation Panel");
            crossCoursePanel = GameObject.Find("Cross Course Panel");
            headingPanel = GameObject.Find("Heading Panel");
            crossTrackPanel = GameObject.Find("Cross Track Panel");
            mountPanel = GameObject.Find("Camera Mount Panel");
            intervalPanel = GameObject.Find("Interval Panel");
            gspdPanel = GameObject.Find("GSPD Panel");
            gpsAltitudePanel = GameObject.Find("Gps Altitude Panel");
            titlelabel = gagePanelOptionsMenu.transform.FindChild("Title Label").GetComponent<UILabel>();

            // Static fields keep their value across scene loads, so the move flag is cleared here.
            IsMovePanel = false;
        }

        void Start()
        {
            //////////////////////////////////////////// Singleton Implementation //////////////////////
            if (Instance == null)
            {
                // GetComponent on this object returns this same component, so Instance becomes
                // this instance.
                Instance = GetComponent<StatusOptionButtonScript>();
                if (Instance == null)
                {
                    Debug.Log("StatusOptionButtonScript not found! May need to attached script to object");
                }
            }
            ///////////////////////////////////////////// Singleton Implementation //////////////////////



            HideOptionsPanel(gagePanelOptionsMenu);
            
        }

        /// <summary>
        /// Each frame advances the shared reset timer first, then refreshes IsMoveOptionPanel and
        /// the gage menu bounds.
        /// </summary>
        void Update()
        {
            UpdateResetnTimer();
            UpdateOptionMenu();
        }

        #endregion

        #region Event Functions
        /// <summary>
        /// NGUI sends OnClick to the clicked object. Each button holds its own copy of this script,
        /// so the switch on the object's name picks the action, and names not listed do nothing.
        /// </summary>
        void OnClick()
        {
            switch(gameObject.name)
            {
                // Both move buttons close the menu they sit in and make their own panel draggable.
                case "Photo Move Button":
                case "Navigation Move Button":
                    HandleMoveButton(gameObject.name);
                    break;

                // The label shows what the next press will do. After ToggleEditMode, edit on shows
                // Apply Changes; edit off shows Configuration and turns the panel highlights back
                // on. Each photo and navigation action restarts the reset timer, so IsReset stays
                // false for another ResetTimer seconds.
                case "Photo Configuration Button":
                    photoPanelScript.ToggleEditMode();
                    photoPanelScript.SetActiveList();

                    if(!photoPanelScript.isEdit)
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Configuration";
                        photoPanelScript.EnableHighlights(true);
                    }
                    else
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Apply Changes";
                    }

                    ResetResetTimer();
                    break;

                // Edit mode is switched off before grouping is toggled. The label then names the
                // opposite action, so it reads Ungroup while grouped.
                case "Photo Group Button":
                    photoPanelScript.TurnOffEditMode();
                    photoPanelScript.isGrouped = !photoPanelScript.isGrouped;

                    if(!photoPanelScript.isGrouped)
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Group";
                    }
                    else
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Ungroup";
                    }

                    ResetResetTimer();
                    break;

                case "Photo Increase Size Button":
                    photoPanelScript.ChangePanelSize(ScaleAmount);
                    ResetResetTimer();
                    break;

                case "Photo Decrease Size Button":
                    photoPanelScript.ChangePanelSize(-ScaleAmount);
                    ResetResetTimer();
                    break;

                // Same steps as the photo configuration button, applied to the navigation panel.
                case "Navigation Configuration Button":
                    navigationPanelScript.ToggleEditMode();
                    navigationPanelScript.SetActiveList();

                    if(!navigationPanelScript.isEdit)
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Configuration";
                        navigationPanelScript.EnableHighlights(true);
                    }
                    else
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Apply Changes";
                    }

                    ResetResetTimer();
                    break;

                case "Navigation Group Button":
                    navigationPanelScript.TurnOffEditMode();
                    navigationPanelScript.isGrouped = !navigationPanelScript.isGrouped;

                    if(!navigationPanelScript.isGrouped)
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Group";
                    }
                    else 
                    {
                        transform.FindChild("Label").GetComponent<UILabel>().text = "Ungroup";
                    }

                    ResetResetTimer();
                    break;

                case "Navigation Increase Size Button":
                    navigationPanelScript.ChangePanelSize(ScaleAmount);
                    ResetResetTimer();
                    break;

                case "Navigation Decrease Size Button":
                    navigationPanelScript.ChangePanelSize(-ScaleAmount);
                    ResetResetTimer();
                    break;
                    
                // The gage buttons act on whichever gage the title label names. Unlike the photo
                // and navigation buttons, they do not restart the reset timer.
                case "Gage Move Button":
                    SetMovePanel();
                    break;
                    
                case "Gage Increase Size Button":
                    ChangeGagePanelSize(ScaleAmount);
                    break;
                    
                case "Gage Decrease Size Button": 
                    ChangeGagePanelSize(-ScaleAmount);
                    break;
                    
                // The airplane circle buttons forward to the turn-radius object held by
                // ConfigurationFilesLoader.
                case "Airplane Increase Circle Size Button":
                    ConfigurationFilesLoader.TurnRadidus_Instance.IncreaseRadiusCircleSize();
                    break;
                    
                case "Airplane Decrease Circle Size Button":
                    ConfigurationFilesLoader.TurnRadidus_Instance.DecreaseRadiusCircleSize();
                    break;
                    
                // Both close buttons run the full CloseOptionsMenu, which also saves panel sizes
                // and positions.
                case "Gage Close Button":
                case "Airplane Close Button":
                    CloseOptionsMenu();
                    break;
            }
        }

#endregion

#region Methods

        /// <summary>
        /// Closes the menu first, then switches on this button's own object name to pick which
        /// panel becomes draggable.
        /// </summary>
        private void HandleMoveButton(string name)
        {
            CloseMenuPanel();

            switch(gameObject.name)
            {
                case "Photo Move Button":
                    MovePhotoPanel(true);
                    break;

                case "Navigation Move Button":
                    MoveNavigationPanel(true);
                    break;
            }
        }

        public void ToggleAirplaneSmoothing()
        {
        }


        /// <summary>
        /// Turns off all highlights, then deactivates this button's parent object. It clears
        /// isReset, so IsReset reads false until the timer runs again.
        /// </summary>
        private void CloseMenuPanel()
        {
            DisableHighlights();
            transform.parent.gameObject.SetActive(false);
            isReset = false;
        }

        /// <summary>
        /// Resets the navigation panel, hides the photo panel and moves the highlight from photo to
        /// navigation. Raising IsStartTimer starts a fresh ResetTimer wait. Both panel scripts must
        /// have been found in Awake.
        /// </summary>
        public void EnableNavigationPanelMenu()
        {
            navigationPanelScript.ResetPanel();

            photoPanelScript.HidePanel();
            photoPanelScript.EnableHighlights(false);
            navigationPanelScript.EnableHighlights(true);
            IsStartTimer = true;
            UIConfigCommands.Instance.DisableAllPanels();
        }

        /// <summary>
        /// Mirror of EnableNavigationPanelMenu with the photo and navigation roles swapped.
        /// </summary>
        public void EnablePhotoPanelMenu()
        {
            navigationPanelScript.HidePanel();
            photoPanelScript.ResetPanel();

            photoPanelScript.EnableHighlights(true);
            navigationPanelScript.EnableHighlights(false);
            IsStartTimer = true;
            UIConfigCommands.Instance.DisableAllPanels();
        }

        /// <summary>
        /// Opens the gage menu at local origin and writes the name plus " Panel" into the shared
        /// title. The highlight and the later move and size buttons all match on that text, so the
        /// title must be set first. Example: name "Heading" gives "Heading Panel", which selects
        /// headingPanel.
        /// </summary>
        public void EnableGagePanelMenu( string name )
        {
            ResetOptionsPanel(gagePanelOptionsMenu, Vector3.zero);
            titlelabel.text = name + " Panel";
            HighlightGagePanel(name);
            IsStartTimer = true;
            UIConfigCommands.Instance.DisableAllPanels();
        }

        /// <summary>
        /// Places the airplane settings menu one background height below its parent's origin. For
        /// example, a Background 0 sprite 120 high puts it at (0, -120, 0).
        /// </summary>
        public void EnableAirplaneSettingPanelMenu()
        {
            int height = airplaneSettingMenu.FindChildUISprite("Background 0").height;
            ResetOptionsPanel(airplaneSettingMenu, new Vector3(0, -height, 0));
            IsStartTimer = true;
            UIConfigCommands.Instance.DisableAllPanels();
        }

        /// <summary>
        /// Matches the title label that EnableGagePanelMenu has just set from the name. Gages are
        /// checked in a fixed order and only the first match acts; a title matching none highlights
        /// nothing. Highlights are only turned on here, never off.
        /// </summary>
        private void HighlightGagePanel(string name)
        {
            if (titlelabel.text.Contains("Altitude Deviation"))
            {
                altitudeDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if(titlelabel.text.Contains("Course Deviation"))
            {
                courseDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Cross Course"))
            {
                crossCoursePanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Heading"))
            {
                headingPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Cross Track"))
            {
                crossTrackPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Camera Mount"))
            {
                mountPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Interval"))
            {
                intervalPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("GroundSpeed"))
            {
                gspdPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
            else if (titlelabel.text.Contains("Gps Altitude"))
            {
                gpsAltitudePanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Toggles dragging and highlights together and mirrors the state in the static IsMovePanel
        /// flag.
        /// </summary>
        private void MovePhotoPanel(bool enable)
        {
            photoPanelScript.SetDraggable(enable);
            photoPanelScript.EnableHighlights(enable);
            IsMovePanel = enable;
        }

        private void MoveNavigationPanel(bool enable)
        {
            navigationPanelScript.SetDraggable(enable);
            navigationPanelScript.EnableHighlights(enable);
            IsMovePanel = enable;
        }

        /// <summary>
        /// Each gage move method switches the UIDragObject component that lets the gage be dragged,
        /// and sets IsMovePanel to the argument.
        /// </summary>
        private void MoveAltitudeDeviationPanel(bool enable)
        {
            altitudeDeviationPanel.GetComponent<UIDragObject>().enabled = enable;
            altitudeDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveCourseDeviationPanel(bool enable)
        {
            courseDeviationPanel.GetComponent<UIDragObject>().enabled = enable;
            courseDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveCrossCoursePanel(bool enable)
        {
            crossCoursePanel.GetComponent<UIDragObject>().enabled = enable;
            crossCoursePanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveHeadingPanel(bool enable)
        {
            headingPanel.GetComponent<UIDragObject>().enabled = enable;
            headingPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveCrossTrackPanel(bool enable)
        {
            crossTrackPanel.GetComponent<UIDragObject>().enabled = enable;
            crossTrackPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveMountPanel(bool enable)
        {
            mountPanel.GetComponent<UIDragObject>().enabled = enable;
            mountPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
        }
        private void MoveIntervalPanel(bool enable)
        {
            intervalPanel.GetComponent<UIDragObject>().enabled = enable;
            intervalPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
            // The interval, ground-speed and GPS altitude gages store their current position in
            // slots 0, 1 and 2 of the shared positions array, which DisableAllPanels later writes
            // to PlayerPrefs.
            ConfigurationFilesLoader.GagePanel_Instance.positionsPanelArray[0] = intervalPanel.transform.position;
        }
        private void MoveGspdPanel(bool enable)
        {
            gspdPanel.GetComponent<UIDragObject>().enabled = enable;
            gspdPanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
            ConfigurationFilesLoader.GagePanel_Instance.positionsPanelArray[1] = gspdPanel.transform.position;
        }
        private void MoveGpsAltitudePanel(bool enable)
        {
            gpsAltitudePanel.GetComponent<UIDragObject>().enabled = enable;
            gpsAltitudePanel.transform.FindChild("Highlight").gameObject.SetActive(true);
            IsMovePanel = enable;
            ConfigurationFilesLoader.GagePanel_Instance.positionsPanelArray[2] = gpsAltitudePanel.transform.position;
        }

        /// <summary>
        /// Closes the menu first, then makes the gage named by the title draggable, using the same
        /// matching order as HighlightGagePanel.
        /// </summary>
        private void SetMovePanel()
        {
            CloseMenuPanel();
            if(titlelabel.text.Contains("Altitude Deviation"))
            {
                MoveAltitudeDeviationPanel(true);
            }
            else if (titlelabel.text.Contains("Course Deviation"))
            {
                MoveCourseDeviationPanel(true);
            }
            else if (titlelabel.text.Contains("Cross Course"))
            {
                MoveCrossCoursePanel(true);
            }
            else if (titlelabel.text.Contains("Heading"))
            {
                MoveHeadingPanel(true);
            }
            else if (titlelabel.text.Contains("Cross Track"))
            {
                MoveCrossTrackPanel(true);
            }
            else if (titlelabel.text.Contains("Camera Mount"))
            {
                MoveMountPanel(true);
            }
            else if (titlelabel.text.Contains("Interval"))
            {
                MoveIntervalPanel(true);
            }
            else if (titlelabel.text.Contains("GroundSpeed"))
            {
                MoveGspdPanel(true);
            }
            else if (titlelabel.text.Contains("Gps Altitude"))
            {
                MoveGpsAltitudePanel(true);
            }
        }

        /// <summary>
        /// Forwards the size step to the gage panel object's method for the titled gage. If the
        /// title matches no gage, nothing changes.
        /// </summary>
        private void ChangeGagePanelSize(float amount)
        {
            if (titlelabel.text.Contains("Altitude Deviation"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeAltitudeDeviationPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Course Deviation"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeCourseDeviationPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Cross Course"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeCrossCoursePanelSize(amount);
            }
            else if (titlelabel.text.Contains("Heading"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeHeadingPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Cross Track"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeCrossTrackPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Camera Mount"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeMountPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Interval"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeIntervalPanelSize(amount);
            }
            else if (titlelabel.text.Contains("GroundSpeed"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeGspdPanelSize(amount);
            }
            else if (titlelabel.text.Contains("Gps Altitude"))
            {
                ConfigurationFilesLoader.GagePanel_Instance.ChangeGpsAltitudePanelSize(amount);
            }
        }

        /// <summary>
        /// Stops dragging on every panel, then saves. The Move*(false) calls record the last three
        /// gages' positions before the position array is saved, and DisableHighlights runs after
        /// them so every highlight ends hidden.
        /// </summary>
        public void DisableAllPanels()
        {
            MovePhotoPanel(false);
            MoveNavigationPanel(false);
            MoveAltitudeDeviationPanel(false);
            MoveCourseDeviationPanel(false);
            MoveCrossCoursePanel(false);
            MoveHeadingPanel(false);
            MoveCrossTrackPanel(false);
            MoveMountPanel(false);
            MoveIntervalPanel(false);
            MoveGspdPanel(false);
            MoveGpsAltitudePanel(false);
            DisableHighlights();
            SaveLoadSettings.SaveMobileSettings();
            // Sizes and positions go to PlayerPrefs under fixed keys through PlayerPrefsX, after
            // the settings that SaveLoadSettings writes.
            PlayerPrefsX.SetFloatArray("SizeArray", ConfigurationFilesLoader.GagePanel_Instance.sizePanelArray);
            PlayerPrefsX.SetVector3Array("PositionArray", ConfigurationFilesLoader.GagePanel_Instance.positionsPanelArray);
            IsMovePanel = false;
        }

        /// <summary>
        /// Turns off the photo and navigation highlights and the Highlight child of each gage. Each
        /// gage must have a child named Highlight, or the lookup yields null and this throws.
        /// </summary>
        public void DisableHighlights()
        {
            photoPanelScript.EnableHighlights(false);
            navigationPanelScript.EnableHighlights(false);
            
            altitudeDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            courseDeviationPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            crossCoursePanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            headingPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            crossTrackPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            mountPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            intervalPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            gspdPanel.transform.FindChild("Highlight").gameObject.SetActive(false);
            gpsAltitudePanel.transform.FindChild("Highlight").gameObject.SetActive(false);
        }

        /// <summary>
        /// Closes every option menu. It stops dragging and saves, hides the gage and airplane
        /// menus, takes both panels out of edit, drag and highlight state, and clears isReset.
        /// </summary>
        public void CloseOptionsMenu()
        {
            DisableAllPanels();

            HideOptionsPanel(gagePanelOptionsMenu);
            HideOptionsPanel(airplaneSettingMenu);
            
            navigationPanelScript.TurnOffEditMode();
            navigationPanelScript.SetDraggable(false);
            navigationPanelScript.EnableHighlights(false);
            navigationOptionsMenu.SetActive(false);

            photoPanelScript.TurnOffEditMode();
            photoPanelScript.SetDraggable(false);
            photoPanelScript.EnableHighlights(false);
            photoOptionsMenu.SetActive(false);

            isReset = false;
            

            // The first call on an instance only clears _isFirstPressed; later calls clear
            // OnPanelScript.IsPressed when it is set. Example: if IsPressed is true on the first
            // close it stays true, and the second close clears it.
            if (OnPanelScript.IsPressed && !_isFirstPressed)
            {
                OnPanelScript.IsPressed = false;
            }
            else
            {
                _isFirstPressed = false;
            }

        }

        /// <summary>
        /// Two-step timer shared by all instances. On the first frame with IsStartTimer raised and
        /// no stamp, it records Time.time and clears isReset. Once more than ResetTimer has passed,
        /// the timer stops and isReset turns true. Example: stamped at 10.0 with ResetTimer 0.5,
        /// the first frame past 10.5 sets isReset.
        /// </summary>
        private void UpdateResetnTimer()
        {
            if (IsStartTimer && prevResetnTime == 0f)
            {
                prevResetnTime = Time.time;
                isReset = false;
            }

            if (IsStartTimer && (Time.time - prevResetnTime > ResetTimer))
            {
                IsStartTimer = false;
                prevResetnTime = 0f;
                isReset = true;
            }

        }

        /// <summary>
        /// Zeroing the stamp makes the next UpdateResetnTimer restart the wait from the current
        /// time, even if a run was under way.
        /// </summary>
        private void ResetResetTimer()
        {
            IsStartTimer = true;
            prevResetnTime = 0f;
            isReset = false;
        }


        /// <summary>
        /// Runs only when both the navigation and photo option menus were found, and both must
        /// carry OnPanelScript.
        /// </summary>
        private void UpdateOptionMenu()
        {
            if (navigationOptionsMenu != null && photoOptionsMenu != null)
            {
                if (navigationOptionsMenu.GetComponent<OnPanelScript>().IsPressButton ||
                    photoOptionsMenu.GetComponent<OnPanelScript>().IsPressButton)
                {
                    IsMoveOptionPanel = true;
                }
                else
                {
                    IsMoveOptionPanel = false;
                }

                NGUIPanelHelper.CheckPanelBounds(gagePanelOptionsMenu.transform);
            }
        }


        /// <summary>
        /// Opens a menu: sets its local position, activates it and its children, and enables its
        /// collider so it takes input.
        /// </summary>
        private void ResetOptionsPanel(GameObject panel, Vector3 position)
        {
            panel.transform.localPosition = position;
            panel.SetActive(true);
            NGUITools.SetActiveChildren(panel, true);
            panel.GetComponent<BoxCollider>().enabled = true;
        }

        /// <summary>
        /// Hides only the children and turns off the collider. The panel object itself stays
        /// active, so ResetOptionsPanel can show it again.
        /// </summary>
        private void HideOptionsPanel(GameObject panel)
        {
            NGUITools.SetActiveChildren(panel, false);
            panel.GetComponent<BoxCollider>().enabled = false;
        }
#endregion
    }
}

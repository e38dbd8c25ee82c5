using System;
using System.Collections.Generic;
using System.IO;
using EvdaVan.MobileSnapSHOT;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The scene the engine would load: every object the scripts find by name, the scripts on
    /// them, and the references its inspector would set.
    /// </summary>
    public static class Scene
    {
        static GameObject Add(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.parent = parent.transform;
            }
            return go;
        }

        static T Add<T>(string name, GameObject parent = null) where T : Component
        {
            return Add(name, parent).AddComponent<T>();
        }

        static UILabel Label(string name, GameObject parent, string text = "")
        {
            UILabel label = Add<UILabel>(name, parent);
            label.text = text;
            return label;
        }

        /// <summary>
        /// A panel with its "Highlight" child hidden and a drag handle that is off.
        /// </summary>
        static GameObject Panel(string name, GameObject parent, float scale)
        {
            GameObject panel = Add(name, parent);
            panel.transform.localScale = new Vector3(scale, scale, scale);
            panel.AddComponent<UIDragObject>().enabled = false;
            Add("Highlight", panel).SetActive(false);
            return panel;
        }

        static T Button<T>(string name, GameObject parent) where T : MonoBehaviour
        {
            GameObject button = Add(name, parent);
            button.AddComponent<BoxCollider>();
            Add<UISprite>("Icon", button);
            return button.AddComponent<T>();
        }

        static GameObject Menu(string name, GameObject parent, params string[] buttons)
        {
            GameObject menu = Add(name, parent);
            menu.AddComponent<BoxCollider>();
            menu.AddComponent<OnPanelScript>();
            foreach (string buttonName in buttons)
            {
                GameObject button = Add(buttonName, menu);
                button.AddComponent<BoxCollider>();
                button.AddComponent<StatusOptionButtonScript>();
                if (buttonName.EndsWith("Configuration Button"))
                {
                    Label("Label", button, "Configuration");
                }
                else if (buttonName.EndsWith("Group Button"))
                {
                    Label("Label", button, "Group");
                }
            }
            return menu;
        }

        static T EditablePanel<T>(string name, string clippedName) where T : ConfigurablePanelScript
        {
            GameObject panel = Panel(name, null, 1f);
            Add("Edit List", panel).SetActive(false);
            Add<UISprite>(clippedName, panel);
            return panel.AddComponent<T>();
        }

        public static void Build()
        {
            Add<ConfigurationFilesLoader>("Configuration Files Loader");

            Camera overviewCamera = Add<Camera>("Overview Camera");
            overviewCamera.tag = "MainCamera";
            overviewCamera.orthographic = true;
            overviewCamera.orthographicSize = 100f;
            overviewCamera.transform.position = new Vector3(0f, 100f, 0f);
            Camera trackupCamera = Add<Camera>("Trackup Camera");
            trackupCamera.tag = "MainCamera";
            trackupCamera.transform.position = new Vector3(0f, 100f, 0f);
            CameraControllerScript cameraController = Add<CameraControllerScript>("Camera Controller");
            cameraController.OverviewCamera = overviewCamera;
            cameraController.TrackupCamera = trackupCamera;
            Add<TrackupViewScript>("Trackup View").enabled = false;
            Add<OverviewScript>("Overview");

            GameObject airplane = Add("Airplane");
            airplane.transform.position = new Vector3(0f, 0f, -90f);
            airplane.AddComponent<AirplaneControllerScript>();
            Add<BoxCollider>("Airplane Collider", airplane);
            Add<TurnRadiusScript>("Turn Radius Circle", airplane);

            SnapShotInteraction interaction = Add<SnapShotInteraction>("Snap Shot Interaction");
            interaction.TouchCursor = Add("Touch Cursor");
            interaction.MapCursor = Add("Map Cursor");
            FlyPlanLoader flyPlanLoader = Add<FlyPlanLoader>("Fly Plan Loader");
            flyPlanLoader.FlightPlanFile = Path.Combine(AppContext.BaseDirectory, "FlightPlan.csv");
            flyPlanLoader.BlueMaterial = new Material();
            Add<FerryPlanLoader>("Ferry Plan Loader");
            Add<TcpInteraction>("Tcp Interaction");

            ToolBarScript toolBar = Add<ToolBarScript>("Tool Bar");
            foreach (string name in new[] { "trackup", "single", "reduce" })
            {
                toolBar.Buttons.Add(new ToolBarButton { name = name, shown = true, enabled = true });
            }

            StatusPanelScript statusPanel = Add<StatusPanelScript>("Status Panel");
            statusPanel.AltitudeDeviationBar = Add<UISprite>("Altitude Deviation Bar", statusPanel.gameObject);
            UIConfigCommands configPanel = Add<UIConfigCommands>("Configuration Panel");
            Add("Configuration List", configPanel.gameObject).SetActive(false);

            BuildGages();

            PhotoPanelScript photoPanel = EditablePanel<PhotoPanelScript>("Photo Panel", "Photo Clipped Panel");
            NavigationPanelScript navigationPanel = EditablePanel<NavigationPanelScript>("Navigation Panel", "Navigation Clipped Panel");

            // Menus open through StatusOptionButtonScript; this one, not on any menu, is the first
            // to start, so it is the instance the others reach.
            Add<StatusOptionButtonScript>("Options Button");
            // The photo and navigation menus are shown and hidden with their panels.
            Menu("Navigation Options Panel", navigationPanel.gameObject, "Navigation Configuration Button", "Navigation Group Button",
                "Navigation Increase Size Button", "Navigation Decrease Size Button", "Navigation Move Button");
            Menu("Photo Options Panel", photoPanel.gameObject, "Photo Configuration Button", "Photo Group Button",
                "Photo Increase Size Button", "Photo Decrease Size Button", "Photo Move Button");
            GameObject gageMenu = Menu("Gage Options Panel", null, "Gage Move Button", "Gage Increase Size Button",
                "Gage Decrease Size Button", "Gage Close Button");
            Label("Title Label", gageMenu);
            GameObject airplaneMenu = Menu("Airplane Settings Panel", null, "Airplane Increase Circle Size Button",
                "Airplane Decrease Circle Size Button", "Airplane Close Button");
            Add<UISprite>("Background 0", airplaneMenu).height = 120;

            GameObject buttonPanel = Add("Snap Shot Button Panel");
            TrackUpButtonScript trackupButton = Button<TrackUpButtonScript>("Trackup Button", buttonPanel);
            trackupButton.ThirdPersonCameraButton = Button<ThirdPersonButtonScript>("Third Person Button", buttonPanel).gameObject;
            SnapShotButtonPanelScript buttonPanelScript = buttonPanel.AddComponent<SnapShotButtonPanelScript>();
            buttonPanelScript.TrackupButton = trackupButton;
            buttonPanelScript.OverviewButton = Button<OverviewButtonScript>("Overview Button", buttonPanel);
            Button<ZoomInButtonScript>("Zoom In Button", buttonPanel);
            Button<TriggerCameraButtonScript>("Trigger Camera Button", buttonPanel);
            Button<RunSelectButtonScript>("Run Select Button", buttonPanel);
            Button<SequenceButtonScript>("Sequence Button", buttonPanel);
            Button<TestButtonScript>("Test Button", buttonPanel);

            InformationPanelScript information = BuildInformationPanel();
            MessagePanelScript messagePanel = Add<MessagePanelScript>("Message Panel");
            messagePanel.MessageBoxOK = Add<MessageBoxScript>("Message Box OK", messagePanel.gameObject);
            messagePanel.MessageBoxOK.TitleLabel = Label("Title Label", messagePanel.MessageBoxOK.gameObject);
            messagePanel.MessageBoxOK.MessageLabel = Label("Message Label", messagePanel.MessageBoxOK.gameObject);
            NGUITools.SetActiveChildren(messagePanel.MessageBoxOK.gameObject, false);
            SnapShotPanelManager panelManager = Add<SnapShotPanelManager>("Snap Shot Panel Manager");
            panelManager.InformationPanel = information;
            panelManager.MessageBox = messagePanel.MessageBoxOK;

            UICamera3D uiCamera = Add<Camera>("UI Camera").gameObject.AddComponent<UICamera3D>();
            uiCamera.Targets = new Transform[3];
            for (int i = 0; i < uiCamera.Targets.Length; i++)
            {
                uiCamera.Targets[i] = Add("UI Target " + (i + 1)).transform;
                uiCamera.Targets[i].position = new Vector3(100f * i, 0f, 0f);
            }

            GameObject gestures = Add("Gestures");
            gestures.AddComponent<TapScript>();
            gestures.AddComponent<PinchToZoom>();
            gestures.AddComponent<SwipeScript>().UICamera = uiCamera;
            Add<RunSelectScript>("Run Select");

            // The airplane menu's buttons wake with the rest, while the menus they find by name
            // are all shown; then the menu starts closed.
            PlayerLoop.Awake();
            NGUITools.SetActiveChildren(airplaneMenu, false);
        }

        static void BuildGages()
        {
            GagePanelScript gages = Add<GagePanelScript>("Gage Panel");
            GameObject root = gages.gameObject;

            gages.AltitudeDeviationPanel = Panel("Altitude Deviation Panel", root, gages.AltitudeDeviationSize = 1f);

            gages.CourseDeviationPanel = Panel("Course Deviation Panel", root, gages.CourseDeviationSize = 3f);
            gages.CourseDeviationBar = Add<UISprite>("Course Deviation Bar", gages.CourseDeviationPanel);
            gages.CourseDeviationBarHighlight = Add<UISprite>("Course Deviation Bar Highlight", gages.CourseDeviationPanel);
            gages.CourseDeviationLabel = Label("Course Deviation Label", gages.CourseDeviationPanel);
            gages.CourseDeviationBackground = Add<UISprite>("Course Deviation Background", gages.CourseDeviationPanel);
            gages.CourseDeviationBackground.width = 200;
            gages.CourseDeviationPadding = 20f;
            gages.CoursedeviationArrow = Add("Course Deviation Arrow", gages.CourseDeviationPanel);

            gages.CrossCoursePanel = Panel("Cross Course Panel", root, gages.CrossCourseSize = 3f);
            gages.CrossCourseBar = Add<UISprite>("Cross Course Bar", gages.CrossCoursePanel);
            gages.CrossCourseBarHighlight = Add<UISprite>("Cross Course Bar Highlight", gages.CrossCoursePanel);
            gages.CrossCourseArrow = Add("Cross Course Arrow", gages.CrossCoursePanel);
            gages.CCNumberWheelPanel = Add("Number Wheel", gages.CrossCoursePanel);
            gages.CCNumberPanel2 = Add("Number Panel 2", gages.CrossCoursePanel);
            // A prefab is not in the scene: it waits under an inactive holder.
            GameObject prefabs = Add("Prefabs");
            prefabs.SetActive(false);
            Label("Number Label", prefabs);
            gages.CCNumberLabelPrefab = prefabs.transform.FindChild("Number Label").gameObject;

            gages.HeadingPanel = Panel("Heading Panel", root, gages.HeadingPanelSize = 3f);
            gages.HeadingPanelLabel1 = Label("Heading Label 1", gages.HeadingPanel);
            gages.HeadingPanelLabel2 = Label("Heading Label 2", gages.HeadingPanel);
            gages.CrossTrackPanel = Panel("Cross Track Panel", root, gages.CrossTrackPanelSize = 3f);
            gages.CrossTrackLabel1 = Label("Cross Track Label 1", gages.CrossTrackPanel);
            gages.CrossTrackLabel2 = Label("Cross Track Label 2", gages.CrossTrackPanel);

            gages.MountPanel = Panel("Camera Mount Panel", root, gages.MountPanelSize = 3f);
            gages.IntervalPanel = Panel("Interval Panel", root, gages.IntervalPanelSize = 3f);
            gages.GspdPanel = Panel("GSPD Panel", root, gages.GspdPanelSize = 3f);
            gages.GpsAltitudePanel = Panel("Gps Altitude Panel", root, gages.GpsAltitudeSize = 3f);
        }

        static InformationPanelScript BuildInformationPanel()
        {
            GameObject panel = Add("Information Panel");
            panel.AddComponent<BoxCollider>();
            InformationPanelScript information = panel.AddComponent<InformationPanelScript>();
            information.FlighInfoPanel = Add("Flight Info Panel", panel);
            TweenAlpha tween = information.FlighInfoPanel.AddComponent<TweenAlpha>();
            tween.from = 0f;
            tween.to = 1f;
            tween.duration = 0.5f;
            GameObject info = information.FlighInfoPanel;
            information.RunLogPanel = new RunLogInfo
            {
                TotalPhotoTakenLabel = Label("Total Photos Taken Label", info),
                DisplayCountLabel = Label("Display Count Label", info),
                DisplayMaxLabel = Label("Display Max Label", info),
                TotalRunsLabel = Label("Total Runs Label", info),
                TotalAbortsLabel = Label("Total Aborts Label", info),
                CurrentRunCountLabel = Label("Current Run Count Label", info),
                LineCountLabel = Label("Line Photo Count Label", info),
            };
            information.FlightPlanPanel = new FlightPlanInfo
            {
                PhotoCountLabel = Label("Planned Photos Label", info),
                LineCountLabel = Label("Line Count Label", info),
            };
            return information;
        }
    }
}

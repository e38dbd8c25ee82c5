/*
 * A toolbar button that sends a camera trigger command over the TCP link when pressed. It also
 * holds a helper that draws a blue marker at the trigger spot and keeps every marker in
 * triggerPoints.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

namespace EvdaVan.MobileSnapSHOT
{
    public class TriggerCameraButtonScript : SnapShotButtonScript
    {
        public List<VectorPoints> triggerPoints;
        public GameObject Airplane;
        /// <summary>
        /// Offset along the airplane's forward axis; the negative default places the marker 0.25
        /// units behind the airplane.
        /// </summary>
        public float TriggerDistance = -0.25f;

        // Use this for initialization
        void Start()
        {
            SetupSnapShotButton();
            this.Airplane = ConfigurationFilesLoader.AirplaneController_Instance.gameObject;
            triggerPoints = new List<VectorPoints>();
        }

        // Update is called once per frame
        void Update()
        {
            toolbarButton = ConfigurationFilesLoader.ToolBar_Instance.GetButtonByName("single");

            UpdateButton();
        }

        void OnClick()
        {
            ConfigurationFilesLoader.TcpInteraction_Instance.TriggerCameraCommand();
        }

        /// <summary>
        /// Example: an airplane at (10, 5, 20) facing +z gives (10, centre y, 19.75), with y taken
        /// from the flight plan centre. Markers are named by the count before adding, so 0, 1, 2
        /// and so on, and are parented under the selected strip's leg.
        /// </summary>
        private void DrawTriggerCameraPosition()
        {
            Vector3 position = Airplane.transform.position +
                               Vector3.Normalize(Airplane.transform.forward) * TriggerDistance;
                               
                               
            Vector3[] points = {
                            new Vector3(position.x,
                                ConfigurationFilesLoader.FlyPlanLoader_Instance.FlightPlanCenterPos.y,
                                position.z)
                        };

            VectorPoints vectorPoints = new VectorPoints("Trigger Point " + triggerPoints.Count, points, 
                ConfigurationFilesLoader.FlyPlanLoader_Instance.BlueMaterial, 1.0f);
            vectorPoints.SetColor(Color.blue);
            vectorPoints.vectorObject.transform.SetParent(ConfigurationFilesLoader.FlyPlanLoader_Instance.GetSubFlightPlanUpdatedPhotosParent(ConfigurationFilesLoader.SnapShotInteraction_Instance.SelectedStrip.legId));
            vectorPoints.vectorObject.transform.localScale = Vector3.one;

            vectorPoints.Draw3DAuto();

            triggerPoints.Add(vectorPoints);
        }
    }
}

using UnityEngine;

#if !UNITY_IPHONE
using System.Diagnostics;
#endif

namespace EvdaVan.MobileSnapSHOT
{
	/*
     * @brief This script handles the logic of selecting the flightplan strip.
     */
    public class RunSelectScript : MonoBehaviour
    {
        string DebugComputerName = "DEV-WORKSTATION";

        #region Private members
        private Camera overviewCamera;
        private FlyPlanStrip selectedStrip;
        private Vector3 selectedEndPosition;

        private GameObject selectLineGo;

        //mesh for the to-be-selected line
        public Color32 selectLineColor;
        private Color32 _selectLineColor;
        private Vector3[] meshVertices;
        private Vector2[] meshUvs;
        private int[] meshTriangles;
        private Mesh mesh;

        //assure line width consistent in both orthographic and non-orthographic
        private float linePixelWidth;
        private float lineWorldWidth;

        //runselect var
        private Vector3 cursorWorldPos;

        private float maxStripDistance;
        private float indicatorLength;

        //debugging
        private bool showDebugGos;
        private GameObject[] verticesGo;
        private GameObject __psuGo;

        private System.Diagnostics.Stopwatch stopWatch;

        #endregion

        public bool turnOnRunSelect = false;

        /**
         * Resets the instance
         */
        private void reset()
        {
            selectedStrip = null;
        }

        void Awake()
        {
            stopWatch = new System.Diagnostics.Stopwatch();

            reset();

            selectLineColor = new Color32(255, 0, 255, 255);
            _selectLineColor = selectLineColor;

            selectLineGo = new GameObject();
            selectLineGo.AddComponent<MeshFilter>();
            selectLineGo.AddComponent<MeshRenderer>();
            selectLineGo.setColor(selectLineColor);

            selectLineGo.SetActive(false);
            selectLineGo.name = "Selected Strip Indicator";
            selectLineGo.transform.parent = this.transform;

            meshVertices = new Vector3[4];
            meshUvs = new Vector2[meshVertices.Length];

            for (int i = 0; i < meshUvs.Length; ++i)
            {
                meshUvs[i] = new Vector2(1, 1);
            }

            meshTriangles = new int[12] { 0, 1, 2, 2, 1, 0, 2, 3, 0, 0, 3, 2 };

            mesh = selectLineGo.GetComponent<MeshFilter>().mesh;
            mesh.vertices = meshVertices;
            mesh.uv = meshUvs;
            mesh.triangles = meshTriangles;

            linePixelWidth = 3; //line width in pixels

            overviewCamera = ConfigurationFilesLoader.CameraController_Instance.OverviewCamera;

            if (!Application.isEditor)
            {
                showDebugGos = false;
            }

            if (showDebugGos)
            {
                verticesGo = new GameObject[meshVertices.Length];
                for (var i = 0; i < meshVertices.Length; ++i)
                {
                    verticesGo[i] = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                    verticesGo[i].transform.localScale = new Vector3(1, 1, 1);
                    verticesGo[i].SetActive(true);
                    verticesGo[i].name = "Vertices " + i;
                    verticesGo[i].transform.parent = this.transform;
                }
                
                verticesGo[0].setColor(Color.red);
                verticesGo[1].setColor(Color.green);
                verticesGo[2].setColor(Color.blue);
                verticesGo[3].setColor(Color.magenta);

                __psuGo = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                __psuGo.transform.localScale = new Vector3(1, 1, 1);
                __psuGo.SetActive(true);
                __psuGo.name = "PSU select";
                __psuGo.transform.parent = this.transform;
                __psuGo.setColor(Color.green);
            }
        }

        void Start()
        {
            if(FlyPlanLoader.globBoolRecord.is_PSU_job)
            {
                selectLineColor = new Color32(0, 255, 0, 255);
                _selectLineColor = selectLineColor;
                
                selectLineGo.setColor(selectLineColor);
            }
        }

        /*
        * @brief update object sizes based on camera zoom level
        */
        private void updateBasedOnCameraZoom()
        {
            float height = overviewCamera.orthographicSize * 2;
            float width = overviewCamera.orthographicSize * 2 * overviewCamera.aspect;

            lineWorldWidth = linePixelWidth / Screen.width * width;

            if (!Application.isEditor)
            {
                maxStripDistance = 30f / Screen.width * width;    //30 pixel
            }
            else
            {
                maxStripDistance = 30f / Screen.width * width;    //30 pixel
            }

            float numLinesToHeight = 10;
            if (height > width)
            {
                indicatorLength = height * numLinesToHeight;
            }
            else
            {
                indicatorLength = width * numLinesToHeight;
            }
        }

        /*
        * @brief Update the mesh of selected-line-indicator game object
        */
        private void updateSelectLineGoMesh(Vector3 startPos, Vector3 endPos)
        {
            var distance = Mathf.Sqrt(ExtensionMethods.squaredDistanceToInXandZ(startPos, endPos));

            Vector3 offset = new Vector3();
            offset.x = lineWorldWidth * 0.5f / distance * (endPos.z - startPos.z);
            offset.z = lineWorldWidth * 0.5f / distance * (endPos.x - startPos.x);

            meshVertices[0].x = startPos.x + offset.x;
            meshVertices[0].z = startPos.z - offset.z;

            meshVertices[1].x = startPos.x - offset.x;
            meshVertices[1].z = startPos.z + offset.z;

            meshVertices[3].x = endPos.x + offset.x;
            meshVertices[3].z = endPos.z - offset.z;

            meshVertices[2].x = endPos.x - offset.x;
            meshVertices[2].z = endPos.z + offset.z;

            meshVertices[0].y = meshVertices[1].y = meshVertices[2].y = meshVertices[3].y = startPos.y;

            //debugging
            if (showDebugGos)
            {
                verticesGo[0].transform.position = meshVertices[0];
                verticesGo[1].transform.position = meshVertices[1];
                verticesGo[2].transform.position = meshVertices[2];
                verticesGo[3].transform.position = meshVertices[3];
            }

            mesh.vertices = meshVertices;
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();
        }

        /*
		* @brief gets the closest PSU strip to the given position
		* @param position in world position, 
		* @returns in FlyPlanStrip the closest PSU strip, null if no such strip
		*/
        private FlyPlanStrip getClosestPsuStrip(Vector3 position)
        {
            FlyPlanStrip result = null;

            updateBasedOnCameraZoom();

            float maxDistSquared = maxStripDistance * maxStripDistance;

            float dx, dz, px, pz, minDistSquared = float.MaxValue, distSquared;
            px = position.x;
            pz = position.z; 

            for(int i = 0; i < ConfigurationFilesLoader.FlyPlanLoader_Instance.strips.Count; i++)
            {
                FlyPlanStrip strip = ConfigurationFilesLoader.FlyPlanLoader_Instance.strips[i];

                if(strip.show)
                {
                    Vector3 pos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[strip.displayedFirstPhotoIndex + 1].position;

                    Vector3 sPos = pos;
                    Vector3 ePos = position;

                    dx = ePos.x - sPos.x;
                    dz = ePos.z - sPos.z;

                    float offX, offZ;
                    
                    offX = px - sPos.x;
                    offZ = pz - sPos.z;

                    distSquared = dx * dx + dz * dz;

                    if (distSquared != 0)
                    {
                        if (distSquared < minDistSquared && distSquared < maxDistSquared)
                        {
                            result = strip;
                            minDistSquared = distSquared;
                        }
                    }
                }
            }

            return result;
        }

        /*
        * @brief shows the closest PSU strip with respect to the given position
        */
        public void showClosestPsuStrip(Vector3 position)
        {
            FlyPlanStrip selStrip = getClosestPsuStrip(position);

            selectedStrip = selStrip;
            
            if (selStrip == null)
            {
                if (selectLineGo.activeInHierarchy)
                {
                    selectLineGo.SetActive(false);

                    if (showDebugGos)
                    {
                        __psuGo.SetActive(false);
                    }
                }
                return;
            }
            
            Vector3 startPos, endPos;

            endPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[selStrip.displayedFirstPhotoIndex + 1].position;
            float angle = 0;

            if(ConfigurationFilesLoader.SnapShotInteraction_Instance.IsGPSActive)
            {
                Vector3 cPosition = ConfigurationFilesLoader.AirplaneController_Instance.receivedPosition;

                Vector3 offset = Vector3.zero;
                offset.x = endPos.x - cPosition.x;
                offset.z = endPos.z - cPosition.z;

                angle = Mathf.Atan2(offset.z, offset.x);
                angle *= Mathf.Rad2Deg;
            }
            else
            {
                Vector3 cPosition = position;

                Vector3 offset = Vector3.zero;
                offset.x = endPos.x - cPosition.x;
                offset.z = endPos.z - cPosition.z;

                angle = Mathf.Atan2(offset.z, offset.x);
                angle *= Mathf.Rad2Deg;

                if(angle <= 0)
                {
                    angle = -90;
                }
                else
                {
                    angle = 90;
                }
            }

            if(showDebugGos)
            {
                __psuGo.transform.localScale = new Vector3(lineWorldWidth, lineWorldWidth, lineWorldWidth);
                __psuGo.transform.position = endPos;
                __psuGo.SetActive(true);
            }

            startPos = endPos;

            Vector3 _endPos = Vector3.zero;

            if (-180 <= angle && angle < -135)
            {
                _endPos.x = startPos.x + indicatorLength;
                _endPos.z = startPos.z;
            }
            else if (-135 <= angle && angle < -45)
            {
                _endPos.z = startPos.z + indicatorLength;
                _endPos.x = startPos.x;
            }
            else if (-45 <= angle && angle < 45)
            {
                _endPos.x = startPos.x - indicatorLength;
                _endPos.z = startPos.z;
            }
            else if (45 <= angle && angle < 135)
            {
                _endPos.z = startPos.z - indicatorLength;
                _endPos.x = startPos.x;
            }
            else if (135 <= angle && angle <= 180)
            {
                _endPos.x = startPos.x + indicatorLength;
                _endPos.z = startPos.z;
            }

            _endPos.y = startPos.y;

            selectedEndPosition = _endPos;

            ++startPos.y;
            ++_endPos.y;

            updateSelectLineGoMesh(startPos, _endPos);

            if(!_selectLineColor.EqualsToThisColor(selectLineColor))
            {
                selectLineGo.setColor(selectLineColor);

                _selectLineColor = selectLineColor;
            }

            if (!selectLineGo.activeInHierarchy)
            {
                selectLineGo.SetActive(true);
            }
        }

        /*
        * @brief returns the closest strip with respect to the given position
        * a strip is defined by its begining and ending photo
        * @param position gives the world position which the closest strip is determined
        */
        private FlyPlanStrip getClosestStrip(Vector3 position, out int side)
        {
            FlyPlanStrip result = null;
            side = 0;

            updateBasedOnCameraZoom();


            float maxDist = maxStripDistance;

            //optimization
            float dx, dz, px, pz, devi, projt, dist;
            px = position.x;
            pz = position.z; 

            for (int i = 0; i < ConfigurationFilesLoader.FlyPlanLoader_Instance.strips.Count; i++)
            {
                FlyPlanStrip strip = ConfigurationFilesLoader.FlyPlanLoader_Instance.strips[i];

                if (strip.show)
                {
                    Vector3 sPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[strip.displayedFirstPhotoIndex].position; //sPos --> start position
                    Vector3 ePos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[strip.displayedLastPhotoIndex].position;    //ePos --> end position

                    dx = ePos.x - sPos.x;
                    dz = ePos.z - sPos.z;

                    float offX, offZ;
                    
                    offX = px - sPos.x;
                    offZ = pz - sPos.z;

                    dist = dx * dx + dz * dz;
                    if (dist != 0)
                    {
                        devi = Mathf.Abs((offZ * dx) - (offX * dz)) / Mathf.Sqrt(dist); //dist from position to the line through the two end points of the flight plan strip
                        
                        if (devi < maxDist)
                        {
                            projt = (dz * offZ + dx * offX) / dist;
                            if (projt > 0 && projt < 1) //for filtering out those points outside the line segment
                            {
                                maxDist = devi;						
                                result = strip;
                                if(projt <= 0.5)
                                {
                                    side = 2;
                                }
                                else
                                {
                                    side = 1;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /**
         * @brief invokes the showClosestStrip
         * This function shows the line from the current closest selected strip
         */
        public void showClosestStrip(Vector3 position)
        {
            FlyPlanStrip selStrip;
            int side;

            selStrip = getClosestStrip(position, out side);

            selectedStrip = selStrip;

            if (selStrip == null || side == 0)
            {
                if (selectLineGo.activeInHierarchy)
                {
                    selectLineGo.SetActive(false);
                }
                return;
            }

            Vector3 startPos, endPos;
            Vector3 differenceVector;
            Vector3 _endPos;

            if (side == 1)
            {
                startPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[selStrip.displayedFirstPhotoIndex].position;
                endPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[selStrip.displayedLastPhotoIndex].position;
                selectedEndPosition = endPos;

                var dist = Mathf.Sqrt(ExtensionMethods.squaredDistanceToInXandZ(startPos, endPos));

                differenceVector = (endPos - startPos);

                _endPos = ((indicatorLength / dist) * (differenceVector) + startPos);
            }
            else
            {
                startPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[selStrip.displayedLastPhotoIndex].position;
                endPos = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[selStrip.displayedFirstPhotoIndex].position;
                selectedEndPosition = endPos;

                var dist = Mathf.Sqrt(ExtensionMethods.squaredDistanceToInXandZ(startPos, endPos));

                differenceVector = (endPos - startPos);

                _endPos = ((indicatorLength / dist) * (differenceVector) + startPos);
            }

            ++startPos.y;
            ++_endPos.y;

            updateSelectLineGoMesh(startPos, _endPos);
            if(!_selectLineColor.EqualsToThisColor(selectLineColor))
            {
                selectLineGo.setColor(selectLineColor);

                _selectLineColor = selectLineColor;
            }

            if (!selectLineGo.activeInHierarchy)
            {
                selectLineGo.SetActive(true);
            }
        }

        /**
         * @brief Receive touch or mouse input and select the closest strip according to the input position
         */
        void selectStripAccordingToUserInput()
        {
            Vector3 mousePos = Vector3.zero;

            bool isMouseDown = false;
            bool isMouse = false;
            bool isMouseUp = false;
            bool isTouchUp = false;

            float time = float.MaxValue;


            #region touchorMouse
            if (Input.touchSupported)
            {
                Touch[] touches = Input.touches;
                if (Input.touchCount > 0)
                {
                    if (stopWatch.ElapsedMilliseconds == 0)
                    {
                        stopWatch.Start();
                    }

                    if (stopWatch.ElapsedMilliseconds > 500)
                    {

                        mousePos = touches[0].position;

                        mousePos.z = overviewCamera.transform.position.y - FlyPlanStrip.Height;

                        cursorWorldPos = overviewCamera.ScreenToWorldPoint(mousePos);

                        selectedStrip = null;

						if (!FlyPlanLoader.globBoolRecord.is_PSU_job)
						{
							showClosestStrip (cursorWorldPos);
						} 
						else
						{
							showClosestPsuStrip (cursorWorldPos);
						}

                        isMouseDown = (touches[0].phase == TouchPhase.Began);
                        isMouse = (touches[0].phase == TouchPhase.Moved || touches[0].phase == TouchPhase.Stationary);
                        isMouseUp = (touches[0].phase == TouchPhase.Ended || touches[0].phase == TouchPhase.Canceled);
                        isTouchUp = (touches[0].phase == TouchPhase.Canceled);
                    }

                }
            }
            else
            {
                mousePos = Input.mousePosition;

                mousePos.z = overviewCamera.transform.position.y - FlyPlanStrip.Height;

                cursorWorldPos = overviewCamera.ScreenToWorldPoint(mousePos);

                selectedStrip = null;
                
				if (!FlyPlanLoader.globBoolRecord.is_PSU_job)
				{
					showClosestStrip (cursorWorldPos);
				} 
				else
				{
					showClosestPsuStrip (cursorWorldPos);
				}

                isMouseDown = Input.GetMouseButtonDown(1);
                isMouse = Input.GetMouseButton(1);
                isMouseUp = Input.GetMouseButtonUp(1);
            }
            #endregion
            if (isMouseUp && selectedStrip != null && ConfigurationFilesLoader.SnapShotInteraction_Instance.IsGPSActive)
            {
                ConfigurationFilesLoader.FlyPlanLoader_Instance.SetAllPlannedPhotoNormalView();
                ConfigurationFilesLoader.SnapShotInteraction_Instance.SelectedStrip = selectedStrip;
                ConfigurationFilesLoader.SnapShotInteraction_Instance.SelectLineHitPoint = selectedEndPosition;                
                RunSelectButtonScript.Instance.IsRunSelection = true;
                RunSelectButtonScript.Instance.StartRunSelectionTimer();
            }                                                                                                                       

        }

        void Update()
        {
			Camera currentViewCamera = ConfigurationFilesLoader.CameraController_Instance.GetCurrentViewingCamera ();
            
			#region Update Select Line
            if (currentViewCamera.orthographic && !ConfigurationFilesLoader.SnapShotInteraction_Instance.IsRunStarted && RunSelectButtonScript.Instance.IsRunSelection && !ConfigurationFilesLoader.FerryPlanLoader_Instance.IsFerryMode)
            { //use for stripe selection in orthographic only
				selectStripAccordingToUserInput();                    
			
            } 
            else 
            {
				if (stopWatch.ElapsedMilliseconds != 0) 
				{
					stopWatch.Reset ();
				}

				if (selectLineGo.activeInHierarchy) 
				{
					selectLineGo.SetActive (false);
				}
			}
			#endregion
		}
	}

}

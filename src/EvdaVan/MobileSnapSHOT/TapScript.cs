/*
 * Handles tap gestures on the snapshot scene. Each tap first closes an active interval message,
 * and a tap that selected nothing stops there. With a Control key held, the airplane moves to the
 * hit point with smoothing. Otherwise the tap may open the airplane settings, closes the option,
 * config and snapshot panels and places the touch cursor. It then acts on what was hit: it moves
 * the GPS cursor in overview, adds strip hits to a sequence, tracks adjust-line end points or
 * deselects the line.
 */
using UnityEngine;
using System;

namespace EvdaVan.MobileSnapSHOT
{
	public class TapScript : MonoBehaviour 
	{
		private GameObject[] statusInfoButtons;
		/// <summary>
		/// Set when a tap hits a StartPoint or EndPoint while adjusting the line; the next
		/// adjust-line tap on any object logs its target and clears it.
		/// </summary>
		private bool isEndPointSelected;

		void OnTap(TapGesture gesture)
		{
            //if the status is in IntervalMsgClose mode then
            if (!ConfigurationFilesLoader.StatusPanel_Instance.IsIntervalMsgClose && ConfigurationFilesLoader.StatusPanel_Instance.IsIntervalMsgActive)
            {
                ConfigurationFilesLoader.StatusPanel_Instance.IsIntervalMsgClose = true;
            }

            // With nothing selected, only the interval-message close above applies.
            if (gesture.Selection == null)
			{
                return;
            }
			else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
			{
				// A Control-tap moves the airplane to the raycast hit and skips all of the panel
				// and selection handling below.
				ConfigurationFilesLoader.TcpInteraction_Instance.MoveAirplane(gesture.Raycast.Hit3D.point);

				ConfigurationFilesLoader.AirplaneController_Instance.IsSmoothing = true;
			}
			else
			{
				if(gesture.Selection.name.Equals("Airplane Collider") && ! RunSelectButtonScript.Instance.IsRunSelection)
				{
					StatusOptionButtonScript.Instance.EnableAirplaneSettingPanelMenu();
				}

                // At most one of the options menu and the config panel is closed per tap, and only
                // when the tap is not over a panel.
                if(!ConfigurationFilesLoader.CameraController_Instance.OnPanel && StatusOptionButtonScript.IsReset)
                {
                    StatusOptionButtonScript.Instance.CloseOptionsMenu();
                }

				else if(!ConfigurationFilesLoader.CameraController_Instance.OnPanel && UIConfigCommands.Instance.IsShow)
				{
					UIConfigCommands.Instance.ToggleConfigPanel();
				}

                ConfigurationFilesLoader.SnapShotPanelManager_Instance.CloseAllPanels();  

				//auto hide configuration menu when the trackup view is triggered
                if (ConfigurationFilesLoader.TrackupView_Instance.enabled)
                {
                   // This hides the config panel on every tap while the track-up view is
                   // enabled.
                   UIConfigCommands.Instance.DisableAllPanels();
                }
                
				Vector3 currentCameraPos = Camera.main.transform.position;

				//xyz = 0 means the left bottom of the device screen (zero layer of the z-axis)
				Vector3 screenPos = Camera.main.WorldToScreenPoint(gesture.Position); 

				Debug.Log("World To Screen Point " + screenPos + ".Gesture Position " + gesture.Position);

				ConfigurationFilesLoader.SnapShotInteraction_Instance.SetTouchCursor(gesture.Position);

				if (gesture.Selection)
				{

					// The GPS cursor follows taps only while the camera is in the overview view.
					if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsGPSActive)
					{
						if(ConfigurationFilesLoader.CameraController_Instance.CurrentView.Equals(camera_views.OVERVIEW))
						{
							ConfigurationFilesLoader.SnapShotInteraction_Instance.MoveCursor(gesture.Raycast.Hit3D.point);
						}
					}

					// This runs before the tag check below, so a tap on an end point while one is
					// already selected logs, clears the flag, then sets it again.
					if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsAdjustLine && isEndPointSelected)
					{
						Debug.Log("Tap collided with: " + gesture.Selection.name);

						isEndPointSelected = false;
					}

					if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsAdjustLine && gesture.Selection.tag.Equals("StartPoint") 
						|| ConfigurationFilesLoader.SnapShotInteraction_Instance.IsAdjustLine && gesture.Selection.tag.Equals("EndPoint"))
					{
						isEndPointSelected = true;
					}

					if (gesture.Selection.name.Contains("Strip Collider") && ConfigurationFilesLoader.SnapShotInteraction_Instance.IsPickSequence)
					{
						// The parts for the collider name are parsed as strip, flight plan and
						// photo ids in that order; int.Parse throws if a part is not numeric.
						string[] _info = FlyPlanStrip.GetStripColliderInfo(gesture.Selection.name);
						int stripId = int.Parse(_info[0]);
						int flightPlanId = int.Parse(_info[1]);
						int photoId = int.Parse(_info[2]);

						SequenceButtonScript.AddLineToSequence(stripId, gesture.Raycast.Hit3D.point, photoId);
					}

                    if (gesture.Selection.name.Contains("Strip Collider") && ConfigurationFilesLoader.SnapShotInteraction_Instance.IsGPSActive && !ConfigurationFilesLoader.SnapShotInteraction_Instance.IsRunStarted && !DragScript.IsDrag)
                    {
						string[] _info = FlyPlanStrip.GetStripColliderInfo(gesture.Selection.name);
						int stripId = int.Parse(_info[0]);
						int flightPlanId = int.Parse(_info[1]);
						int photoId = int.Parse(_info[2]);


						if (RunSelectButtonScript.Instance.IsRunSelection)
                        {
                        }
						else if(ConfigurationFilesLoader.SnapShotInteraction_Instance.IsPickSequence)
						{
							SequenceButtonScript.AddLineToSequence(stripId, gesture.Raycast.Hit3D.point, photoId);
						}
                    }
					else if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsAdjustLine && gesture.Selection.tag.Equals("StartPoint") 
						|| ConfigurationFilesLoader.SnapShotInteraction_Instance.IsAdjustLine && gesture.Selection.tag.Equals("EndPoint"))
					{
						Debug.Log("Tap collided with: " + gesture.Selection.name);
					}
					else
					{
						// Any selection that is neither a qualifying strip tap nor an adjust-line
						// end point deselects the line, including strip taps during a run or a
						// drag.
						ConfigurationFilesLoader.SnapShotInteraction_Instance.DeselectLine();
					}
				}
            }
		}
	}

}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace EvdaVan.MobileSnapSHOT
{
	[System.Serializable]
	public class RunLogInfo
	{
		public UILabel TotalPhotoTakenLabel;
		public UILabel DisplayCountLabel;
		public UILabel DisplayMaxLabel;
		public UILabel TotalRunsLabel;
		public UILabel TotalAbortsLabel;
		public UILabel CurrentRunCountLabel;
		public UILabel LineCountLabel;

		public int LastRunTakenCount;
		public int LastRunLineCount;
		
	}

	[System.Serializable]
	public class FlightPlanInfo
	{
		public UILabel PhotoCountLabel;
		public UILabel LineCountLabel;

	}

	/// <summary>
	/// This script resets the flight info. Make sure to call HideFlightInfoPanel to 
	/// hide the info panel. Boxcollider will
	/// be disabled until user hits reset button
	/// </summary>
	public class InformationPanelScript : MonoBehaviour {

		/// <summary>
		/// The flight info panel. used to reset flight info game object
		/// </summary>
		public GameObject FlighInfoPanel;
		/// <summary>
		/// The run log panel. is used to update information in the custom editor
		/// </summary>
		public RunLogInfo RunLogPanel;
		/// <summary>
		/// The flight plan panel. is used to update information in the custom editor
		/// </summary>
		public FlightPlanInfo FlightPlanPanel;

		private bool isResetn = false;
		/// <summary>
		/// Gets a value indicating whether this instance is resetn.
		/// </summary>
		/// <value><c>true</c> if this instance is resetn; otherwise, <c>false</c>.</value>
		public bool IsResetn
		{
			get
			{
				return isResetn;
			}
		}

		public float ResetnTimer = .5f;
		
		private BoxCollider _boxCollider;

		// Use this for initialization
		void Start () 
		{
			_boxCollider = GetComponent<BoxCollider>();
			HideFlightInfoPanel();
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (isResetn)
			{
				UpdatePanel();
			}
		}
		
		/// <summary>
		/// Resets the flight info panel. will also enable box collider so user
		/// can reset panel information. After a certain amount of timer, panel will
		/// then start updating information again. This was done so its less initensive.
		/// </summary>
		public void ResetFlightInfoPanel()
		{
			NGUITools.SetActiveChildren(FlighInfoPanel, true);
			NGUIExtensions.ResetAndPlayOnceTweenForward(FlighInfoPanel, tween_types.ALPHA);
			_boxCollider.enabled = true;

			// Labels start refreshing only after ResetnTimer seconds, so Update skips the work
			// while the panel fades in.
			StopAllCoroutines();
			StartCoroutine(ResetTimer());	
		}

		/// <summary>
		/// Hides the flight info panel. will make resetn variable equal to false
		/// and disable box collier so user cannot reset variables.
		/// </summary>
		public void HideFlightInfoPanel()
		{
			NGUITools.SetActiveChildren(FlighInfoPanel, false);
			NGUIExtensions.ResetAndPlayOnceTweenReverse(FlighInfoPanel, tween_types.ALPHA);
			_boxCollider.enabled = false;
			isResetn = false;
			StopAllCoroutines();
		}

		/// <summary>
		/// Updates the panel. Will update information
		/// </summary>
		public void UpdatePanel()
		{
			UpdateRunLog();
			UpdateFlightPlan();
		}

		private void UpdateRunLog()
		{
			// Run log labels keep their previous text while GPS is inactive; flight plan counts
			// still update.
			if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsGPSActive)
			{
				RunLogPanel.TotalPhotoTakenLabel.text = "Total Photos Taken: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.photoUpdatePositions.Count;
				RunLogPanel.DisplayCountLabel.text =  "Display Count: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.GetSubFlightPlanUpdatedPhotosParent(ConfigurationFilesLoader.SnapShotInteraction_Instance.SelectedStrip.legId).childCount;
				RunLogPanel.DisplayMaxLabel.text = "Display Max: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.UpdatePhotoMAX;
				RunLogPanel.TotalRunsLabel.text = "Total Runs: "+ ConfigurationFilesLoader.Instance.TotalRuns;
				RunLogPanel.TotalAbortsLabel.text = "Total Aborts: "+ ConfigurationFilesLoader.Instance.TotalAborts;
				// The child count is halved, so every two children count as one photo.
				RunLogPanel.CurrentRunCountLabel.text =  "Current Run Count: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.parentUpdatedPhotoXsGameObject.transform.childCount/2;

				// The line photo label keeps its last text while no run is started.
				if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsRunStarted)
				{
					RunLogPanel.LineCountLabel.text = "Line Photo Count: " + ConfigurationFilesLoader.SnapShotInteraction_Instance.GetSelectedPhotos().Count;
				}
				

			}
		}
	
		private void UpdateFlightPlan()
		{
			FlightPlanPanel.PhotoCountLabel.text = "Planned Photos: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions.Count;
			FlightPlanPanel.LineCountLabel.text = "Line Count: " + ConfigurationFilesLoader.FlyPlanLoader_Instance.strips.Count;
		}

		private IEnumerator  ResetTimer()
		{
			// Clearing first stops updates during the delay even when the panel is reopened
			// mid-refresh.
			isResetn = false;
			yield return new WaitForSeconds(ResetnTimer);

			isResetn = true;	
		}
	}
}

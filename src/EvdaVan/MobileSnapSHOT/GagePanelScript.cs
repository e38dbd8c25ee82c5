/*
 * Drives an NGUI gauge panel for a flight run. Each frame it reads public static course deviation
 * and cross course values, which may be set by other code, by the test fields or by ResetGages,
 * and draws a signed bar with an arrow for each while a run is started, hiding them otherwise.
 * Cross course also has a seven-label number wheel, built in Start and repositioned every frame
 * from the value's fractional part, with wrap-around near 0/360. The Change...Size methods clamp
 * and apply panel scales, four of them also writing sizePanelArray, which Start loads from
 * PlayerPrefsX. Heading and cross track labels copy text from the status panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

namespace EvdaVan.MobileSnapSHOT
{
	public class GagePanelScript : MonoBehaviour 
	{

		public GameObject AltitudeDeviationPanel;
		public float AltitudeDeviationSize;

		public GameObject CourseDeviationPanel;
		public float CourseDeviationSize;

		public GameObject CrossCoursePanel;
		public float CrossCourseSize;

		public GameObject HeadingPanel;
		public float HeadingPanelSize;

		public GameObject CrossTrackPanel;
		public float CrossTrackPanelSize;

		public GameObject MountPanel;
		public float MountPanelSize;

		public GameObject IntervalPanel;
		public float IntervalPanelSize;

		public GameObject GspdPanel;
		public float GspdPanelSize;

		public GameObject GpsAltitudePanel;
		public float GpsAltitudeSize;

		[Space(10)][Header("Course Dev")]
		public UISprite CourseDeviationBar;
		public UISprite CourseDeviationBarHighlight;
		public UILabel CourseDeviationLabel;
		public UISprite CourseDeviationBackground;
		public float CourseDeviationPadding;
		public float CourseDeviationArrowOffset = 20f;

		public GameObject CoursedeviationArrow;
		/// <summary>
		/// Signed deviation shared by every instance: a positive value anchors the bar on the left,
		/// a negative one on the right, and zero hides bar and arrow.
		/// </summary>
		public static float CourseDeviationValue;
		/// <summary>
		/// Step between scale labels; the full half-width of the bar covers five increments, so 50
		/// gives a range of 250 each side.
		/// </summary>
		public static float CourseDeviationIncrement;
		/// <summary>
		/// Increment the scale labels were last built for; the label text is rebuilt only when
		/// CourseDeviationIncrement differs from this.
		/// </summary>
		public float prevCDIncrement = 0f;
		public int CourseDeviationBarOffset;
	
		[Space(10)][Header("Cross Course")]
		public UISprite CrossCourseBar;
		public UISprite CrossCourseBarHighlight;
		public GameObject CrossCourseArrow;
		public float CrossCourseBarMinMax = 90f;
		public float CrossCourseArrowOffset = 90f;

		[Space(10)]
		public GameObject CCNumberLabelPrefab;
		public GameObject CCNumberWheelPanel;
		public GameObject CCNumberPanel2;
		/// <summary>
		/// Spacing between wheel labels in local units, and also the bar length per unit of cross
		/// course difference.
		/// </summary>
		public float ccOffset = 60f;
		private float ccFocusValue = 0f;
		private float prevCCValue = 0f;

		public static float CrossCourseSelectedRunValue;
		/// <summary>
		/// Compared with CrossCourseSelectedRunValue to size the cross course bar, and its integer
		/// part is the number shown at the wheel centre.
		/// </summary>
		public static float CrossCourseValue = 360f;
	
		public UILabel HeadingPanelLabel1;
		public UILabel HeadingPanelLabel2;

		public UILabel CrossTrackLabel1;
		public UILabel CrossTrackLabel2;

		public GameObject RightCollider;
		public GameObject LeftCollider;
		public bool isPressed;
		private int screenWidth;
		private int screenHeight;
		#region Testing
		public bool IsTesting;
		public float TestCDValue;
		public float TestCCVal = 360f;
		public float TestCCSelectedRunVal = 360f;
		public float TestCDIncrement = 27f;
		public int TestDirection = 1;
		#endregion

		#region GagePanelSetting
		/// <summary>
		/// Slots 0 to 3 hold the mount, interval, ground speed and GPS altitude sizes written by
		/// their Change...Size methods.
		/// </summary>
		public float[] sizePanelArray;
		public Vector3[] positionsPanelArray;
		#endregion

		#region CLAMP RANGE VALUE
		/// <summary>
		/// Scale limits for each panel; the mount, interval, ground speed and GPS altitude panels
		/// reuse the CT limits.
		/// </summary>
		public float CCMin = 2f;
		public float CCMax = 6f;
		public float CDMin = 2f;
		public float CDMax = 6f;
		public float AltMin = .5f;
		public float AltMax = 2.25f;
		public float HDMin = 2f;
		public float HDMax = 6f;
		public float CTMin = 2f;
		public float CTMax = 6f;
		#endregion

		// Use this for initialization
		void Start () 
		{
			// Hands half the screen width and height to the helper.
			UnityHelper.SetScreenSize (Screen.width / 2, Screen.height / 2);
		
			// Bars start at zero width and disabled, with their arrows centred and inactive, until
			// the first online update enables them.
			if (CourseDeviationBar != null)
			{
				CourseDeviationBar.width = 0;
				CourseDeviationBar.enabled = false;
				CoursedeviationArrow.transform.localPosition = Vector3.zero;
				NGUITools.SetActive (CoursedeviationArrow, false);
			}

			if (CrossCourseBar != null)
			{
				CrossCourseBar.width = 0;
				CrossCourseBar.enabled = false;
				CrossCourseArrow.transform.localPosition = Vector3.zero;
				NGUITools.SetActive (CrossCourseArrow, false);
			}

			if (CCNumberWheelPanel != null)
			{
				// Example with ccOffset 60: the seven labels start at -120, -60, 0, 60, 120, 180
				// and 240. UpdateCrossCourseOffLine overwrites these positions every frame.
				var startOffset = -(ccOffset * 2);

				// Setting the parent appends each label as the next child, so child index follows
				// creation order and index 3 becomes the wheel centre.
				for (int i = 0; i < 7; i++)
				{
					var go = Instantiate(CCNumberLabelPrefab) as GameObject;
					go.transform.parent = CCNumberWheelPanel.transform;
					go.transform.localScale = Vector3.one * .55f;

					go.GetComponent<UILabel>().text = string.Empty;

					go.transform.localPosition = new Vector3(startOffset, 0f, 0f);
					startOffset += ccOffset;
			
				}
			}	

			// The float array needs at least four entries, because the mount, interval, ground
			// speed and GPS altitude size methods write indexes 0 to 3.
			sizePanelArray = PlayerPrefsX.GetFloatArray ("SizeArray", 3, 4);
			positionsPanelArray = PlayerPrefsX.GetVector3Array ("PositionArray", Vector3.zero, 3);
		
			// Positions are set through the loader's shared instance, not through this object's
			// own fields.
			ConfigurationFilesLoader.GagePanel_Instance.GspdPanel.transform.localPosition = new Vector3(0, 20, 0);
			ConfigurationFilesLoader.GagePanel_Instance.GpsAltitudePanel.transform.localPosition = new Vector3(0, 0, 0);
			
		}

		// Update is called once per frame
		void Update () 
		{
			print (positionsPanelArray.Length);
			//set test values here
			if (IsTesting)
			{
				CrossCourseValue = TestCCVal;
				CrossCourseSelectedRunValue = TestCCSelectedRunVal;
				CourseDeviationIncrement =TestCDIncrement;
				CourseDeviationValue = TestCDValue;
			}


			// Runs after the test override, so demo mode wins: deviation 0 with increment 50.
			if (ConfigurationFilesLoader.IsDemoMode)
			{
				CourseDeviationIncrement = 50f;
				CourseDeviationValue = 0f;
			}

			// The offline updates run whether or not a run is started: they rebuild the scale
			// labels, turn the wheel and switch the highlights off, which the online updates
			// switch back on.
			UpdateCrossCourseOffLine();
			UpdateCourseDeviationOffLine();

			if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsRunStarted)
			{
				UpdateCrossCourseOnLine();
				UpdateCourseDevationOnLine();
			}
			else
			{
				// While no run is started this hides bars and arrows and resets the altitude gauge
				// again on every frame.
				ConfigurationFilesLoader.StatusPanel_Instance.ResetAltitudeGage();

				CourseDeviationBar.enabled = false;
				CoursedeviationArrow.SetActive (false);

				CrossCourseBar.enabled = false;

				NGUITools.SetActive (CoursedeviationArrow, false);
				NGUITools.SetActive (CrossCourseArrow, false);
			}

			UpdateHeadingPanel();
			UpdateCrossTrackPanel();

			// Bounds are checked after every gauge has been updated for the frame.
			CheckGagesBounds();
		
		}

		private void CheckGagesBounds()
		{
			NGUIPanelHelper.CheckPanelBounds(AltitudeDeviationPanel.transform);
			NGUIPanelHelper.CheckPanelBounds(CourseDeviationPanel.transform);
			NGUIPanelHelper.CheckPanelBounds(CrossCoursePanel.transform);
			NGUIPanelHelper.CheckPanelBounds(HeadingPanel.transform);
			NGUIPanelHelper.CheckPanelBounds(CrossTrackPanel.transform);
		}

		public void ResetGages()
		{
			// Setting the increment back to 50 makes UpdateCourseDeviationOffLine rebuild the
			// scale labels on the next frame if it was different.
			CourseDeviationValue = 0f;
			CourseDeviationIncrement = 50f;
			CrossCourseValue = 0f;
			CrossCourseSelectedRunValue = 0f;

			ConfigurationFilesLoader.StatusPanel_Instance.ResetAltitudeGage();

			CourseDeviationBar.enabled = false;
			CoursedeviationArrow.SetActive (false);

			NGUITools.SetActive (CoursedeviationArrow, false);
			NGUITools.SetActive (CrossCourseArrow, false);

			CrossCourseBar.enabled = false;
		}

		public void ChangeAltitudeDeviationPanelSize(float amount)
		{
			// Adds before clamping: a size of 2.0 plus 0.5 gives 2.5, clamped to AltMax 2.25.
			AltitudeDeviationSize += amount;
			AltitudeDeviationSize = Mathf.Clamp(AltitudeDeviationSize, AltMin, AltMax);

			AltitudeDeviationPanel.transform.localScale = new Vector3 (AltitudeDeviationSize, AltitudeDeviationSize, AltitudeDeviationSize);
		}

		public void ChangeCourseDeviationPanelSize(float amount)
		{
			CourseDeviationSize += amount;
			CourseDeviationSize = Mathf.Clamp(CourseDeviationSize, CDMin, CDMax);

			CourseDeviationPanel.transform.localScale = new Vector3 (CourseDeviationSize, CourseDeviationSize, CourseDeviationSize);
		}

		public void ChangeCrossCoursePanelSize(float amount)
		{
			CrossCourseSize += amount;
			CrossCourseSize = Mathf.Clamp(CrossCourseSize, CCMin, CCMax);

			CrossCoursePanel.transform.localScale = new Vector3 (CrossCourseSize, CrossCourseSize, CrossCourseSize);
		}

		public void ChangeHeadingPanelSize(float amount)
		{
			HeadingPanelSize += amount;
			HeadingPanelSize = Mathf.Clamp(HeadingPanelSize, HDMin, HDMax);

			// Heading and cross track scales go through the current panel setting's container
			// instead of being set on the transform directly.
			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (HeadingPanel, HeadingPanelSize);
		}

		public void ChangeCrossTrackPanelSize(float amount)
		{
			CrossTrackPanelSize += amount;
			CrossTrackPanelSize = Mathf.Clamp(CrossTrackPanelSize, CTMin, CTMax);

			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (CrossTrackPanel, CrossTrackPanelSize);
		}

		public void ChangeMountPanelSize(float amount)
		{
			MountPanelSize += amount;
			MountPanelSize = Mathf.Clamp(MountPanelSize, CTMin, CTMax);

			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (MountPanel, MountPanelSize);
			// Needs sizePanelArray, loaded in Start, to exist before this is called.
			sizePanelArray [0] = MountPanelSize;
		}

		public void ChangeIntervalPanelSize(float amount)
		{
			IntervalPanelSize += amount;
			IntervalPanelSize = Mathf.Clamp(IntervalPanelSize, CTMin, CTMax);

			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (IntervalPanel, IntervalPanelSize);
			sizePanelArray [1] = IntervalPanelSize;
		}

		public void ChangeGspdPanelSize(float amount)
		{
			GspdPanelSize += amount;
			GspdPanelSize = Mathf.Clamp(GspdPanelSize, CTMin, CTMax);

			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (GspdPanel, GspdPanelSize);
			sizePanelArray [2] = GspdPanelSize;	
		}

		public void ChangeGpsAltitudePanelSize(float amount)
		{
			GpsAltitudeSize += amount;
			GpsAltitudeSize = Mathf.Clamp(GpsAltitudeSize, CTMin, CTMax);

			ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale (GpsAltitudePanel, GpsAltitudeSize);
			sizePanelArray [3] = GpsAltitudeSize;
		}

		private void UpdateCourseDevationOnLine()
		{

			int maxValue = (int)(CourseDeviationIncrement * 5);   // the course deviation bar graphic allows for 5 bar increments from origin.
			
			// The arrow points one way for a positive deviation and is turned 180 degrees for zero
			// or a negative one.
			float arrowFacing = CourseDeviationValue > 0f ? 0: 180;
			// Bar and highlight are put back at the origin each frame; direction comes only from
			// the pivot.
			CourseDeviationBar.transform.localPosition = Vector3.zero;
			CourseDeviationBarHighlight.transform.localPosition = CourseDeviationBar.transform.localPosition;
			
			CoursedeviationArrow.transform.localEulerAngles = new Vector3(0f, 0f, arrowFacing);
			
			// course deviation values will move from pivot (0, 0). if value is positive anchor will be left, if negative, pivot becomes right.
			if (CourseDeviationValue > 0f)
			{
				CourseDeviationBar.enabled = true;
				CourseDeviationBarHighlight.enabled = true;
				CourseDeviationBar.pivot = UIWidget.Pivot.Left;   // set pivot to left, if the course dev val is positive
				NGUITools.SetActive (CoursedeviationArrow, true);

			}
			else if (CourseDeviationValue < 0f)
			{
				CourseDeviationBar.enabled = true;
				CourseDeviationBarHighlight.enabled = true;
				CourseDeviationBar.pivot = UIWidget.Pivot.Right;    // set pivot to right, if the course dev val is negative
				NGUITools.SetActive (CoursedeviationArrow, true);
			}
			else
			{
				CourseDeviationBar.enabled = false;
				CourseDeviationBarHighlight.enabled = false;
				NGUITools.SetActive (CoursedeviationArrow, false);
			}

			
			if (CourseDeviationValue != 0f)
			{
				// Example: background 300, padding 20, increment 50 gives widthCenter 160,
				// maxValue 250, scale 0.64 and clampDelta 10, so a deviation of 100 draws 64
				// pixels and 400 draws 256, clamped to 150. An increment below 0.2 truncates
				// maxValue to 0, making scale infinite and every nonzero value clamp to full
				// width.
				float widthCenter = (CourseDeviationBackground.width + CourseDeviationPadding)*0.5f;  // set the max and min value for the scale to be half the width of the background
				float scale = widthCenter/maxValue; 
				
				float clampDelta = CourseDeviationPadding * 0.5f;

				float valueTemp = CourseDeviationValue;
				valueTemp *= scale;    // then scale value to the max width of the background width.

				// clampDelta makes sure that when the value equals the max increment it will clamp below
				// the max increment plus the background padding
				if (valueTemp < -widthCenter + clampDelta)
				{
					valueTemp = -widthCenter + clampDelta;  // clamp the value, if it is less than its lowest threshold amount then clamp it to its minimum amount
				}
				else if (valueTemp > widthCenter - clampDelta)
				{
					valueTemp = widthCenter - clampDelta;   // same as above, case where it is greater than the max threshold.
				}
				
				// The width is the absolute value because the pivot already carries the sign.
				CourseDeviationBar.width = (int) Mathf.Abs(valueTemp);    // translate width by new scaled value so the bar moves accordingliy

				CourseDeviationBarHighlight.width = CourseDeviationBar.width;
				CourseDeviationBarHighlight.pivot = CourseDeviationBar.pivot;
				CourseDeviationBarHighlight.color = Color.yellow;
				
				// The arrow is pulled back toward the origin by the offset: with the 150 above and
				// offset 20, it sits at 130, or at -130 for a negative deviation.
				float offsetValue = CourseDeviationValue > 0f ? valueTemp - CourseDeviationArrowOffset: valueTemp + CourseDeviationArrowOffset;

				//set the course deviation arrow pointer offset by a certain amount so it is not at the end of the line
				CoursedeviationArrow.transform.localPosition = new Vector3(offsetValue, 0f, 0f);
			}
		}

		// set scale labels above Course Deviation Bar
		private void UpdateCourseDeviationOffLine()
		{
			// Switched off each frame; UpdateCourseDevationOnLine switches it on again only when a
			// run is started and the deviation is nonzero.
			CourseDeviationBarHighlight.enabled = false;
			int maxValue = (int)(CourseDeviationIncrement * 5);

			if (prevCDIncrement != CourseDeviationIncrement)
			{
				CourseDeviationLabel.text = string.Empty;
				
				// Holds 0 and the first five multiples of the increment.
				List<float> gaugeValues = new List<float>();

				gaugeValues.Add(0);
				for (int index = 1; index < 6; ++index)
				{
					gaugeValues.Add(CourseDeviationIncrement * index);
				}
				
				
				// Writes the multiples high to low, skipping zero, then low to high including
				// zero, so increment 50 gives 250, 200, 150, 100, 50, 0, 50, 100, 150, 200, 250,
				// each formatted by Get3DigitNumberString and followed by a space.
				for (int i = (gaugeValues.Count - 1); i >= 0; --i)
				{
					// Adding 0.5 before truncating rounds these non-negative values: an increment
					// of 12.5 gives 37.5 for the third step, shown as 38.
					int value = (int)(gaugeValues[i] + 0.5f);
					
					if (i == 0)
					{
						CourseDeviationLabel.text += string.Empty;
					}
					else
					{
						CourseDeviationLabel.text += StatusPanelScript.Get3DigitNumberString(value) + " ";
					
					}
				}
				
				for (int i = 0; i < gaugeValues.Count; ++i)
				{
					int value = (int)(gaugeValues[i] + 0.5f);
					CourseDeviationLabel.text += StatusPanelScript.Get3DigitNumberString(value) + " ";
				}
				
				
			}
			prevCDIncrement = CourseDeviationIncrement;
		}
		
		private void UpdateCrossCourseOnLine()
		{
			// The bar length comes from the absolute gap; which value is larger picks pivot and
			// arrow facing.
			float diff = Mathf.Abs(CrossCourseValue - CrossCourseSelectedRunValue);
			float arrowFacing = (CrossCourseValue < CrossCourseSelectedRunValue) ? 0 : 180;

			CrossCourseBar.transform.localPosition = Vector3.zero;
			CrossCourseBarHighlight.transform.localPosition = CrossCourseBar.transform.localPosition;
			
			CrossCourseArrow.transform.localEulerAngles = new Vector3(0f, 0f, arrowFacing);
			
			if (diff < 0.1f) // because floating point values will never be zero
			{
				CrossCourseBar.enabled = false;
				CrossCourseBarHighlight.enabled = false;
				NGUITools.SetActive (CrossCourseArrow, false);
			}
			else if (CrossCourseValue < CrossCourseSelectedRunValue)
			{
				CrossCourseBar.enabled = true;
				CrossCourseBar.pivot = UIWidget.Pivot.Left;
				CrossCourseBarHighlight.enabled = true;

				NGUITools.SetActive (CrossCourseArrow, true);
			}
			else if (CrossCourseValue > CrossCourseSelectedRunValue)
			{
				CrossCourseBar.enabled = true;
				CrossCourseBar.pivot = UIWidget.Pivot.Right;
				CrossCourseBarHighlight.enabled = true;
				NGUITools.SetActive (CrossCourseArrow, true);
			}
			
			if (diff > 0.1f) // to equal zero will never will be because it is a float
			{
				// Example with ccOffset 60 and limit 90: a gap of 1 draws 60 pixels, and a gap of
				// 2 gives 120, clamped to 90.
				float barSize = diff * ccOffset;

				if (barSize < -CrossCourseBarMinMax)
				{
					barSize = -CrossCourseBarMinMax;   // if barSize is less than minimum width, set it equal to the minimum threshold
				}
				else if (barSize > CrossCourseBarMinMax)
				{
					barSize = CrossCourseBarMinMax;
				}
				
				CrossCourseBar.width = (int) Mathf.Abs(barSize);

				CrossCourseBarHighlight.width = CrossCourseBar.width;
				CrossCourseBarHighlight.pivot = CrossCourseBar.pivot;
				CrossCourseBarHighlight.color = Color.yellow;

				// position the arrow correctly based on the size of the bar
				if (CrossCourseValue < CrossCourseSelectedRunValue)
				{
					// With the default offsets a full 90 bar puts the arrow at 0; a 60 bar puts it
					// at -30 here and at 30 in the other branch.
					CrossCourseArrow.transform.localPosition = new Vector3(Mathf.Abs(barSize) - CrossCourseArrowOffset, 0f, 0f);
				}
				else
				{
					CrossCourseArrow.transform.localPosition = new Vector3(-barSize + CrossCourseArrowOffset, 0f, 0f);
				}
			}
		}
		
		// center cross course on offline mode
		private void UpdateCrossCourseOffLine()
		{
			CrossCourseBarHighlight.enabled = false;

			// Index of the middle label among the seven wheel children.
			int centerIndex = 3;
			
			int direction = 1;
			// The direction is -1 when the value is below prevCCValue, which moves the wheel the
			// other way.
			if (prevCCValue > CrossCourseValue)
			{
				direction = -1;
			}
			
			
			Transform trans = CCNumberWheelPanel.transform.GetChild(centerIndex);

			// The fraction comes from the invariant-culture text: 123.25 splits into 123 and 25,
			// ".25" parses to 0.25, and with ccOffset 60 the wheel shifts by -15. Whole values
			// have no dot, so the shift stays 0.
			string[] tempVal = CrossCourseValue.ToString(CultureInfo.InvariantCulture).Split(new char[]{'.'});
			float valX = 0f;
			if (tempVal.Length > 1)
			{
				float val = float.Parse('.'+tempVal[1], CultureInfo.InvariantCulture);
				
				if (direction > 0)
				{
					valX = -(val * ccOffset);				
				}
				else
				{
					valX = (val * ccOffset);	
				}
			}
			
			
			// The centre label shows the integer part of the value, truncated and not rounded.
			trans.localPosition = new Vector3(valX, -2f, 0f);
			trans.gameObject.GetComponent<UILabel>().text = StatusPanelScript.Get3DigitNumberString((int)CrossCourseValue);
			
			
			bool isStartedOver = false;
			int counterAfterComplete = 0;
			
			for (int i = 0; i < CCNumberWheelPanel.transform.childCount; ++i)
			{
				if (i != centerIndex)
				{
					trans = CCNumberWheelPanel.transform.GetChild(i);
					
					// Distance from the centre, -3 to 3, so each label sits at its slot offset
					// plus the same fractional shift as the centre.
					float diff = centerIndex - i;
					diff *= -1;
					
					float xOffset = ccOffset * diff;
					
					
					float centerMinusAmt = xOffset  + valX;
					
					GameObject go = trans.gameObject;
					go.transform.localPosition = new Vector3(centerMinusAmt, -2f, 0f);
					
					// Default text is the centre value plus the distance: for 123 the labels read
					// 120 to 126.
					int index = (int)CrossCourseValue + (int)diff;
					
					
					// Near 0/360 the left labels wrap: at value 0 they read 357, 358, 359 before
					// the centre 000; at value 1 they read 358, 359, 360 before the centre 001; at
					// value 2 they read 359, 360 and then 001.
					if (CrossCourseValue < 3 && i < centerIndex && counterAfterComplete != 360)
					{
						
						if ((int)CrossCourseValue == 0 && !isStartedOver)
						{
							counterAfterComplete = 357;
							isStartedOver = true;
						}
						else if ( (int)CrossCourseValue == 1 && !isStartedOver)
						{
							
							counterAfterComplete = 358;
							isStartedOver = true;
						}
						else if ((int)CrossCourseValue == 2 && !isStartedOver)
						{
							counterAfterComplete = 359;
							isStartedOver = true;
							
							
						}
						else if (isStartedOver)
						{
							// After the first left label is seeded, each further one adds 1;
							// reaching 360 clears the flag and leaves the counter at 360, which
							// ends this branch, so for value 2 the third left label falls through
							// to index 1.
							counterAfterComplete += 1;
							
							if (counterAfterComplete >= 360)
							{
								counterAfterComplete = 360;
								isStartedOver = false;
							}				
						}
						
						go.GetComponent<UILabel>().text = StatusPanelScript.Get3DigitNumberString(counterAfterComplete);

					}
					else if (CrossCourseValue > 358 && i > centerIndex)
					{
						// Near 360 the right labels wrap past 360: for 359.4 they read 360, then
						// 361 becomes 1, and the set flag makes the last read 2.
						if (!isStartedOver)
						{
							counterAfterComplete =(int) CrossCourseValue + (i - centerIndex);
							
							if (counterAfterComplete > 360)
							{
								counterAfterComplete -= 360;
								isStartedOver = true;
								
							}
						}
						else if (isStartedOver)
						{
							counterAfterComplete++;	
						}
						
						go.GetComponent<UILabel>().text = StatusPanelScript.Get3DigitNumberString(counterAfterComplete);
					}
					else
					{
						// Values away from both wraps use the plain offset index.
						go.GetComponent<UILabel>().text = StatusPanelScript.Get3DigitNumberString(index);
					}
					
				}
			}
		
		}

		
		private void UpdateHeadingPanel()
		{
			// Both labels are copied together when either differs from a non-empty source text, so
			// the other label is overwritten too, even with an empty text.
			if ((HeadingPanelLabel1.text != ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText1 
			    && !string.IsNullOrEmpty(ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText1)
			    ) 

			    || 

			    (HeadingPanelLabel2.text != ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText2
			 && 
			 	!string.IsNullOrEmpty(ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText2)
			    )
			   )
			{
				HeadingPanelLabel1.text = ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText1;
				HeadingPanelLabel2.text = ConfigurationFilesLoader.StatusPanel_Instance.HeadingPanelText2;
			}

		}

		private void UpdateCrossTrackPanel()
		{

			// Follows the same rule as the heading panel: the cross track labels are rewritten
			// together only when one of them changed to a non-empty text.
			if ((CrossTrackLabel1.text != ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText1
		         && !string.IsNullOrEmpty(ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText1)
			    )

			    || 

			    (CrossTrackLabel2.text != ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText2
			 && 
			 	!string.IsNullOrEmpty(ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText2)
			    )
			   )
			   {
			
				CrossTrackLabel1.text = ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText1;
				CrossTrackLabel2.text = ConfigurationFilesLoader.StatusPanel_Instance.CrossTrackText2;
			}

		}


	}
}

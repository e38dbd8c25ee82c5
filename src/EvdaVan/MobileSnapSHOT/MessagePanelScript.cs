using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
	public class MessagePanelScript : MonoBehaviour 
	{
		public MessageBoxScript MessageBoxOK;
		// Use this for initialization
		void Start () 
		{

		}
		
		// Update is called once per frame
		void Update () 
		{

		}

		/// <summary>
		/// Child objects are activated before filling the box so the title and message land on live
		/// labels.
		/// </summary>
		public void ResetOKMessageBox(string title, string message)
		{
			NGUITools.SetActiveChildren(MessageBoxOK.gameObject, true);
			MessageBoxOK.ResetMessageBox(title, message);
		}
	}
}

/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using System.Xml.Serialization;


using EvdaVan.MobileSnapSHOT;

namespace EvdaVan.MobileSnapSHOT.EvdaVan.MobileSnapSHOT
{
	public class HeightMapLoader : MonoBehaviour
	{
	}

}

// Stand-in for the line drawing library (Vectrosity): points held in a mesh.
using UnityEngine;

namespace Vectrosity
{
	/// <summary>vectorObject is a GameObject named after the line; Draw3DAuto puts the points in its mesh.</summary>
	public class VectorPoints
	{
		readonly Vector3[] points;
		public GameObject vectorObject { get; }

		public VectorPoints(string name, Vector3[] points, Material material, float width)
		{
			this.points = points;
			vectorObject = new GameObject(name);
			vectorObject.AddComponent<MeshFilter>();
			var renderer = vectorObject.AddComponent<MeshRenderer>();
			if (material != null) renderer.material.color = material.color;
		}

		public void SetColor(Color color) => vectorObject.GetComponent<MeshRenderer>().material.color = color;
		public void Draw3DAuto() => vectorObject.GetComponent<MeshFilter>().mesh.vertices = points;
	}
}

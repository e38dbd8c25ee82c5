using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
	public struct HeightMapData
	{
		public LatitudeLongitudePosition latLonPos;
		public Vector3 position;
		public float height;

		/// <summary>
		/// Returns a new array; heights are shifted by the minimum and divided by the range
		/// (max - min), e.g. heights 10..30 give 0..1. A flat map gives heights of 0.
		/// </summary>
		public static HeightMapData[,] normalizedHeightMap (HeightMapData[,] data)
		{
			// Array dimensions match the input; an empty array returns an empty array.
			HeightMapData[,] normalizedData = new HeightMapData[data.GetLength (0), data.GetLength (1)];

			float maxHeight = float.MinValue;
			float minHeight = float.MaxValue;
			float heightDiff;
			int row = data.GetLength (0);
			int col = data.GetLength (1);

			for (int i = 0; i < row; ++i)
			{
				for (int j = 0; j < col; ++j)
				{
					if (data [i, j].height > maxHeight)
						maxHeight = data [i, j].height;
					if (data [i, j].height < minHeight)
						minHeight = data [i, j].height;
				}
			}

			heightDiff = maxHeight - minHeight;
			for (int i = 0; i < row; ++i)
			{
				for (int j = 0; j < col; ++j)
				{
					normalizedData [i, j].latLonPos = data [i, j].latLonPos;
					normalizedData [i, j].position = data [i, j].position;
					normalizedData [i, j].height = heightDiff > 0 ? (data [i, j].height - minHeight) / heightDiff : 0f;
				}
			}			

			return normalizedData;
		}
	}

}

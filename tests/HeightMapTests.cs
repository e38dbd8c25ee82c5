/*
 * Checks that HeightMapData.normalizedHeightMap returns a new grid of the same shape. Its heights
 * are rescaled linearly so the lowest becomes 0 and the highest 1, position and latitude carry
 * over, the input stays unchanged, and a grid of equal heights maps to 0.
 */
using EvdaVan.MobileSnapSHOT;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class HeightMapTests
    {
        [Fact]
        public void HeightsAreNormalizedFromZeroToOne()
        {
            HeightMapData[,] data = new HeightMapData[2, 3];
            float[] heights = { 10f, 30f, 20f, 15f, 25f, 10f };
            for (int i = 0; i < heights.Length; i++)
            {
                // Row is i / 3 and column i % 3, so i = 3 puts 15 at [1, 0].
                data[i / 3, i % 3].height = heights[i];
            }
            data[1, 2].position = new Vector3(1f, 2f, 3f);
            data[1, 2].latLonPos.latitude = 45.5;

            HeightMapData[,] normalized = HeightMapData.normalizedHeightMap(data);

            Assert.Equal(2, normalized.GetLength(0));
            Assert.Equal(3, normalized.GetLength(1));
            Assert.Equal(0f, normalized[0, 0].height);
            Assert.Equal(1f, normalized[0, 1].height);
            // The heights run from 10 to 30, so 15 maps to (15 - 10) / (30 - 10) = 0.25.
            Assert.Equal(0.25f, normalized[1, 0].height);
            Assert.Equal(new Vector3(1f, 2f, 3f), normalized[1, 2].position);
            Assert.Equal(45.5, normalized[1, 2].latLonPos.latitude);
            Assert.Equal(10f, data[0, 0].height);

            HeightMapData[,] flat = new HeightMapData[1, 2];
            flat[0, 0].height = flat[0, 1].height = 7f;
            // Both heights are equal, so the range is zero, and the expected result is 0 rather
            // than a division by zero.
            Assert.Equal(0f, HeightMapData.normalizedHeightMap(flat)[0, 1].height);
        }
    }
}

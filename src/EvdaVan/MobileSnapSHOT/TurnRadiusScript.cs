using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// Sits on the airplane's turn-radius circle and scales it by SizeStep within its range.
    /// </summary>
    public class TurnRadiusScript : MonoBehaviour
    {
        public float SizeStep = 0.25f;
        public float MinSize = 0.5f;
        public float MaxSize = 3f;

        public void IncreaseRadiusCircleSize()
        {
            ChangeRadiusCircleSize(SizeStep);
        }

        public void DecreaseRadiusCircleSize()
        {
            ChangeRadiusCircleSize(-SizeStep);
        }

        private void ChangeRadiusCircleSize(float amount)
        {
            float size = Mathf.Clamp(transform.localScale.x + amount, MinSize, MaxSize);
            transform.localScale = new Vector3(size, size, size);
        }
    }
}

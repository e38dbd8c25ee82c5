using UnityEngine;

/// <summary>
/// Moves its camera over the next or previous of its targets, stopping at either end.
/// </summary>
public class UICamera3D : MonoBehaviour
{
    public Transform[] Targets;
    public int CurrentTarget;

    public void MoveToNextTarget()
    {
        MoveToTarget(Mathf.Min(CurrentTarget + 1, Targets.Length - 1));
    }

    public void MoveToPreviousTarget()
    {
        MoveToTarget(Mathf.Max(CurrentTarget - 1, 0));
    }

    private void MoveToTarget(int index)
    {
        CurrentTarget = index;
        Vector3 target = Targets[index].position;
        transform.position = new Vector3(target.x, transform.position.y, target.z);
    }
}

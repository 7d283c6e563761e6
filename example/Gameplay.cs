using UnityEngine;

/// <summary>
/// Stand-in for the level's gameplay scripts and on-screen controls, which are not part of this code:
/// buttons for `press` that count a kill, mark the task as seen and set the controls.
/// </summary>
public class Gameplay : MonoBehaviour
{
    public int Kill() => ++GameManager.TargetsFinished;

    public void SeeTask() => Controller.sb_taskSeen = true;

    public void Move(int horizontal) => CharacterMovement.horizontal = horizontal;

    public void Jump() => CharacterMovement.jump = true;
}

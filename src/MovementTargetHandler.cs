/*
 * Moves this object with the level. On level setup it jumps to resetPosition, the world origin.
 * Each elevate event raises it by SpawnerYOffset, and during tutorial sequence 0 each rise also
 * triggers the tutorial logic.
 */
using UnityEngine;

public class MovementTargetHandler : MonoBehaviour
{
    private void OnEnable()
    {
        EventHandler.OnLevelSetup += SetToDefaultPosition;
        EventHandler.OnElevateMovementTargets += ElevateMovementTargets;
    }

    private void OnDisable()
    {
        EventHandler.OnLevelSetup -= SetToDefaultPosition;
        EventHandler.OnElevateMovementTargets -= ElevateMovementTargets;
    }

    private void SetToDefaultPosition()
    {
        transform.position = resetPosition;
    }

    private void ElevateMovementTargets()
    {
        tempPosition = this.gameObject.transform.position;
        tempPosition.y += SpawnerYOffset;
        this.gameObject.transform.position = tempPosition;

        if (StaticCollection._currentGamestate == Enums.Gamestates.Tutorial && PlayerPrefs.GetInt("TutorialSequence") == 0)
            EventHandler.TriggerTutorialLogic();
    }

    /// <summary>
    /// This is the rise per elevate event; its default equals the 3.5-unit spawner step in
    /// PlattformSpawn.
    /// </summary>
    public float SpawnerYOffset = 3.5f;

    Vector3 tempPosition = Vector3.zero, resetPosition = Vector3.zero;

}

/*
 * Handles the two tutorial buttons, and both play the click sound. Close makes itself
 * non-interactable and starts the closing animation of the tutorial image. How to Play shows the
 * tutorial image and makes the How to Play button non-interactable; neither button re-enables
 * itself here.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
    public bool isCloseButton, isHowToPlayButton;

    public void ClickLogic()
    {
        EventHandler.TriggerSound(Enums.SoundIndices.button);

        if (isCloseButton)
        {
            EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.TutorialCloseButton, false);
            EventHandler.TriggerAnimation(Enums.AnimationTriggers.tutorial_image_close);
        }
        else if (isHowToPlayButton)
        {
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.TutorialImage, true);
            EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.HowToPlayButton, false);
        }
    }
}

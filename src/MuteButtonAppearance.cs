/*
 * Keeps the mute button's sprite in line with the Muted PlayerPref. It caches the Image, listens
 * for mute toggles and refreshes once on enable, so the icon is correct before any toggle.
 */
using UnityEngine;

public class MuteButtonAppearance : MonoBehaviour
{
    public Sprite MuteGraphic;
    public Sprite UnmuteGraphic;
    UnityEngine.UI.Image currentImage;

    private void OnEnable()
    {
        currentImage = GetComponent<UnityEngine.UI.Image>();
        EventHandler.OnToggleMute += ChangeImage;
        ChangeImage();
    }

    private void OnDisable()
    {
        EventHandler.OnToggleMute -= ChangeImage;
    }

    private void ChangeImage()
    {
        // Any stored value other than 0 or 1 leaves the current sprite unchanged.
        if (PlayerPrefs.GetInt("Muted") == 0)
            currentImage.sprite = MuteGraphic;
        else if (PlayerPrefs.GetInt("Muted") == 1)
            currentImage.sprite = UnmuteGraphic;
    }
}

/*
 * Plays a platform's crumble and fall animations from 2D trigger contacts. Any object entering
 * starts the crumble; a regular platform also gets an endless crumble in the Invincible, Cutscene,
 * AdWatched and Tutorial states. When an object leaves a regular platform, the platform falls, the
 * next platform is requested, and during gameplay the ninja dies if not on solid ground. A boss
 * platform only deactivates itself on exit during gameplay.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    public bool isPlattform, isBossPlattform, isStartingPlattform;
    Quaternion resetRotation = new Quaternion(0f, 0f, 0f, 0f);

    Animator anim;

    private void OnEnable()
    {
        anim = GetComponent<Animator>();
    }

    private void OnDisable()
    {
        transform.rotation = resetRotation;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (isPlattform)
        {
            anim.SetTrigger(Enums.AnimationTriggers.platform_fall.ToString());
            EventHandler.TriggerSpawnNextPlatform();

            // All three conditions must hold: not on solid ground, the other object's layer-0
            // animation is not already ninja_death_fall, and the state is Gameplay. The exiting
            // object must have an Animator playing at least one clip on layer 0, because the first
            // clip is read directly.
            if (!StaticCollection._onSolidGround && other.gameObject.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name != "ninja_death_fall"
                    && StaticCollection._currentGamestate == Enums.Gamestates.Gameplay)
            {
                EventHandler.TriggerAllowPlayerMovement(false);
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_arrows);
                EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
            }
        }

        if (isBossPlattform)
        {
            if (StaticCollection._currentGamestate == Enums.Gamestates.Gameplay)
                gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // This crumble trigger is set for every platform type, boss and starting platforms
        // included; only regular platforms can also get the endless variant.
        anim.SetTrigger(Enums.AnimationTriggers.platform_crumble.ToString());

        if (isPlattform)
        {
            if (StaticCollection._currentGamestate == Enums.Gamestates.Invincible
                || StaticCollection._currentGamestate == Enums.Gamestates.Cutscene
                || StaticCollection._currentGamestate == Enums.Gamestates.AdWatched
                || StaticCollection._currentGamestate == Enums.Gamestates.Tutorial)
                anim.SetTrigger(Enums.AnimationTriggers.platform_crumble_infinitely.ToString());
        }
    }

    void SetActiveRecursively(GameObject rootObject, bool active)
    {
        // A starting platform keeps its children's active state; only its root object is switched.
        if (!isStartingPlattform)
        {
            foreach (Transform childTransform in rootObject.transform)
            {
                childTransform.gameObject.SetActive(active);
            }
        }
        rootObject.SetActive(active);
    }

    void DisablePlatform()
    {
        // Clears a fall trigger that may still be pending before the platform is hidden, so it
        // cannot fire when the pooled platform is shown again.
        anim.ResetTrigger(Enums.AnimationTriggers.platform_fall.ToString());
        SetActiveRecursively(this.gameObject, false);
    }

    void RemoveLayerMask()
    {
        // Layer 0 drops the lane layer (8, 9 or 10) that PlattformSpawn assigned to the platform.
        gameObject.layer = 0;
    }
}

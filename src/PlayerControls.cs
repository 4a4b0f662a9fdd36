/*
 * Moves a player between three lanes of platforms. It reads arrow keys or touch flags and reports
 * results through EventHandler triggers and StaticCollection fields. Each frame, Update casts a
 * line down to linecastGround to find which lane layer the player stands on. If movement is
 * allowed in Gameplay, Tutorial or Invincible state, Update hands one press to Move. Move casts
 * from linecastAnchor to linecastEnd to find the lane of the next platform, then teleports to a
 * target transform and fires dash, port, score or death events. LateUpdate repeats the ground
 * check against the new position.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    /// <summary>
    /// Cached local scale. Only its x sign is ever flipped, and the whole vector is written back as
    /// the transform's scale, so its other components stay as captured in OnEnable.
    /// </summary>
    private Vector3 spriteOrientation = Vector3.zero;

    /// <summary>
    /// Direction of the press being handled: true for left, false for right. Update sets it just
    /// before calling Move, which reads it.
    /// </summary>
    private bool leftInput;

    /// <summary>
    /// Teleport destinations, one per lane; Move puts the player on LeftMovementTarget whenever the
    /// player ends up on the left lane, and likewise for the others.
    /// </summary>
    public Transform LeftMovementTarget;
    public Transform RightMovementTarget;
    public Transform MiddleMovementTarget;
    /// <summary>
    /// End point of the downward cast from the player's own position that decides which lane the
    /// player stands on.
    /// </summary>
    public Transform linecastGround;
    public Transform linecastPortStart;
    /// <summary>
    /// Start and end of the cast that Move uses to find which lane holds the next platform.
    /// </summary>
    public Transform linecastAnchor;
    public Transform linecastEnd;

    /// <summary>
    /// Lane currently under the player, from the ground cast; the middle flag also counts the Boss
    /// layer. Refreshed in both Update and LateUpdate.
    /// </summary>
    private bool onLeftPlattform;
    private bool onMiddlePlattform;
    private bool onRightPlattform;

    /// <summary>
    /// Layer hit by the anchor-to-end cast, i.e. where the next platform lies. These are set only
    /// inside Move.
    /// </summary>
    private bool isPlatformLeft;
    private bool isPlatformRight;
    private bool isPlatformMiddle;
    private bool isPlatformBoss;

    void OnEnable()
    {
        // Capture the starting scale so the flips below keep its magnitude and its y and z.
        spriteOrientation = gameObject.transform.localScale;
    }
    void OnDisable()
    {
        // Leave the object with positive x scale, so the next OnEnable caches a non-mirrored
        // scale.
        TurnSpriteToDefault();
    }


    void Update()
    {
        // Each cast tests a single layer: 1 << index builds a mask with only that layer's bit, and
        // the hit result counts as true when the segment touches a collider on it.
        onLeftPlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Left"));
        // Standing on the boss platform counts as the middle lane, so Move routes it through the
        // middle-lane branches.
        onMiddlePlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Middle")) |
                            Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Boss"));
        onRightPlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Right"));

        // Shared flag, true when any lane is under the player; it gates the input check below.
        StaticCollection._onSolidGround = onLeftPlattform || onMiddlePlattform || onRightPlattform;

        //Even if inputs are allowed -check whether on solid ground, only then check input
        if (StaticCollection._allowPlayerMovement)
        {
            if (StaticCollection._currentGamestate == Enums.Gamestates.Gameplay || StaticCollection._currentGamestate == Enums.Gamestates.Tutorial || StaticCollection._currentGamestate == Enums.Gamestates.Invincible)
            {
                if (StaticCollection._onSolidGround)
                {
                    // TouchControls sets these touch flags, and they are cleared only here. A tap
                    // made in a frame that fails the guards above stays pending until a later
                    // frame passes them.
                    if (Input.GetKeyDown(KeyCode.LeftArrow) || StaticCollection._leftTouchInput)
                    {
                        EventHandler.TriggerToggleScarfTrailVisibility(true);
                        StaticCollection._leftTouchInput = false;
                        leftInput = true;
                        Move();
                        // Return so that a frame with both directions pressed handles only the
                        // left one.
                        return;
                    }
                    // Handled only when no left press was taken this frame.
                    if (Input.GetKeyDown(KeyCode.RightArrow) || StaticCollection._rightTouchInput)
                    {
                        EventHandler.TriggerToggleScarfTrailVisibility(true);
                        StaticCollection._rightTouchInput = false;
                        leftInput = false;
                        Move();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries out one lane change for the press stored in leftInput. Update calls it only while
    /// one of the three on-lane flags is true, so one normal-mode branch always runs. Left moves
    /// one lane left and right moves one lane right. Leaving an outer lane outward wraps to the
    /// opposite outer lane, using the smoke and port effects instead of a dash. A missing platform
    /// ahead runs the falling death and sets _correctInput false; success scores, elevates the
    /// targets and sets it true.
    /// </summary>
    void Move()
    {
        //set active depleting timer
        if (StaticCollection._currentGamestate != Enums.Gamestates.Tutorial && StaticCollection._currentGamestate != Enums.Gamestates.Invincible)
        {
            // Tutorial and Invincible runs never start this timer.
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Deathtimer, true);
        }

        //check whether current platform still exists
        isPlatformLeft = Physics2D.Linecast(linecastAnchor.transform.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Left"));
        isPlatformMiddle = Physics2D.Linecast(linecastAnchor.transform.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Middle"));
        isPlatformRight = Physics2D.Linecast(linecastAnchor.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Right"));
        // Boss is tested apart from Middle here, unlike in the ground cast, so a move toward the
        // boss platform can fire TriggerBossfight instead of a plain dash.
        isPlatformBoss = Physics2D.Linecast(linecastAnchor.transform.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Boss"));

        //Invincible: Direct Movement onto any existing platform
        if (StaticCollection._currentGamestate == Enums.Gamestates.Invincible)
        {
            //from left port, dash to middle
            if (isPlatformLeft && onMiddlePlattform)
            {
                // In Invincible state the pressed direction is ignored, and only the current lane
                // plus the lane ahead pick the move. For example, standing on middle with the next
                // platform on the left lands on LeftMovementTarget with negative x scale.
                transform.position = LeftMovementTarget.position;
                // Flip only when x is positive, so the sprite ends with negative x whichever way
                // it faced before.
                if (gameObject.transform.localScale.x > 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                EventHandler.TriggerSound(Enums.SoundIndices.dash);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.left);
            }
            //from left port, port to right
            else if (isPlatformLeft && onRightPlattform)
            {
                // Standing on right with the next platform on left: the trail is hidden and
                // cleared before the teleport, so no trail segment spans the jump.
                EventHandler.TriggerToggleScarfTrailVisibility(false);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.right);
                transform.position = LeftMovementTarget.position;
                // Flip only when x is negative, leaving positive x.
                if (gameObject.transform.localScale.x < 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_smoke);
                EventHandler.TriggerSound(Enums.SoundIndices.port);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.left);
            }
            //from right port, port to left
            else if (isPlatformRight && onLeftPlattform)
            {
                EventHandler.TriggerToggleScarfTrailVisibility(false);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.left);
                transform.position = RightMovementTarget.position;
                if (gameObject.transform.localScale.x > 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_smoke);
                EventHandler.TriggerSound(Enums.SoundIndices.port);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.right);
            }
            //from right port, dash to middle
            else if (isPlatformRight && onMiddlePlattform)
            {
                transform.position = RightMovementTarget.position;
                if (gameObject.transform.localScale.x < 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                EventHandler.TriggerSound(Enums.SoundIndices.dash);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.right);
            }
            //from middle, dash to right
            else if (isPlatformMiddle && onRightPlattform)
            {
                transform.position = MiddleMovementTarget.position;
                if (gameObject.transform.localScale.x > 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                EventHandler.TriggerSound(Enums.SoundIndices.dash);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.middle);
            }
            //from middle, dash to left
            else if (isPlatformMiddle && onLeftPlattform)
            {
                transform.position = MiddleMovementTarget.position;
                if (gameObject.transform.localScale.x < 0)
                {
                    TurnSpriteOpposite();
                }
                EventHandler.TriggerElevateMovementTargets();
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                EventHandler.TriggerSound(Enums.SoundIndices.dash);
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.middle);
            }
            // Runs even when no combination above matched and the player did not move, so every
            // Invincible press updates the score.
            EventHandler.TriggerUpdateScore();
            // Skip the direction-based logic below.
            return;
        }

        //Check player input
        if (leftInput)
        {
            //ninja is on left port
            if (onLeftPlattform)
            {
                // Left from the left lane wraps to the right lane. The teleport happens before the
                // platform check, so on failure the fall starts from the right target.
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.left);
                EventHandler.TriggerToggleScarfTrailVisibility(false);
                transform.position = RightMovementTarget.position;
                //check left input
                if (isPlatformRight)
                {
                    // End with negative x, the same facing as the middle-to-left dash.
                    if (gameObject.transform.localScale.x > 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_smoke);
                    EventHandler.TriggerSound(Enums.SoundIndices.port);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.right);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    // Failure: no platform on the right. The music volume drops to 0.05 and the
                    // trail stays hidden.
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.topright);
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }

            }
            //ninja is on middle
            else if (onMiddlePlattform)
            {
                // As with the wrap above, the player is moved before the platform check.
                transform.position = LeftMovementTarget.position;
                if (isPlatformLeft)
                {
                    if (gameObject.transform.localScale.x > 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.left);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }
            }
            //ninja is on right port
            else if (onRightPlattform)
            {
                //check left input
                if (isPlatformMiddle)
                {
                    // Here the move happens only after the check succeeds; the boss branch below
                    // leaves the position unchanged.
                    transform.position = MiddleMovementTarget.position;
                    if (gameObject.transform.localScale.x > 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.middle);
                    StaticCollection._correctInput = true;
                    return;
                }
                else if (isPlatformBoss)
                {
                    // The lane ahead is the boss platform. The sprite is reset to positive x and
                    // TriggerBossfight fires, without any change of position here.
                    EventHandler.TriggerUpdateScore();
                    TurnSpriteToDefault();
                    EventHandler.TriggerBossfight();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.boss);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    // No middle or boss platform ahead: drop to the middle target and fall.
                    transform.position = MiddleMovementTarget.position;
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }
            }
        }
        else
        {
            // Right-press branches mirror the left ones: left lane to middle (or boss), middle to
            // right, and right wrapping to left.
            if (onLeftPlattform)
            {
                //check right input
                if (isPlatformMiddle)
                {
                    transform.position = MiddleMovementTarget.position;
                    // Flip only when x is negative, so the sprite ends with positive x.
                    if (gameObject.transform.localScale.x < 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.middle);
                    StaticCollection._correctInput = true;
                    return;
                }
                else if (isPlatformBoss)
                {
                    // Same boss handling as the left-press case, except the sprite reset comes
                    // before the score update.
                    TurnSpriteToDefault();
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerBossfight();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.boss);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    transform.position = MiddleMovementTarget.position;
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }
            }
            else if (onMiddlePlattform)
            {
                // Moved before the check, so a failed dash falls from the right target.
                transform.position = RightMovementTarget.position;
                if (isPlatformRight)
                {
                    if (gameObject.transform.localScale.x < 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_dash);
                    EventHandler.TriggerSound(Enums.SoundIndices.dash);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_dash, Enums.MovementDestinations.right);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }
            }
            else if (onRightPlattform)
            {
                // Right from the right lane wraps to the left lane with smoke effects, and the
                // teleport happens before the platform test.
                EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.right);
                EventHandler.TriggerToggleScarfTrailVisibility(false);
                transform.position = LeftMovementTarget.position;

                if (isPlatformLeft)
                {
                    if (gameObject.transform.localScale.x < 0)
                    {
                        TurnSpriteOpposite();
                    }
                    EventHandler.TriggerUpdateScore();
                    EventHandler.TriggerElevateMovementTargets();
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_smoke);
                    EventHandler.TriggerSound(Enums.SoundIndices.port);
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.left);
                    StaticCollection._correctInput = true;
                    return;
                }
                else
                {
                    // Failure smoke goes to topleft, mirroring the topright smoke of the
                    // left-press wrap.
                    EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_smoke, Enums.MovementDestinations.topleft);
                    EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_falling);
                    EventHandler.OnTriggerSetMusicVolume.Invoke(0.05f);
                    EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
                    EventHandler.TriggerToggleScarfTrailVisibility(false);
                    StaticCollection._correctInput = false;
                    return;
                }
            }
        }
    }

    //update -> process input -> lateupdate
    void LateUpdate()
    {
        // Recomputes the lane flags after any teleport Move made this frame, so _onSolidGround
        // reflects the new position for the rest of the frame.
        onLeftPlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Left"));
        onMiddlePlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Middle")) |
                            Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Boss"));
        onRightPlattform = Physics2D.Linecast(transform.position, linecastGround.position, 1 << LayerMask.NameToLayer("Right"));

        StaticCollection._onSolidGround = onLeftPlattform || onMiddlePlattform || onRightPlattform;
    }

    /// <summary>
    /// Mirrors the sprite by negating the cached x and writing the full cached vector; for example,
    /// (1,1,1) becomes (-1,1,1). Any other change to localScale made since OnEnable is overwritten.
    /// </summary>
    void TurnSpriteOpposite()
    {
        spriteOrientation.x *= -1;
        gameObject.transform.localScale = spriteOrientation;
    }
    /// <summary>
    /// Restores positive x only when the live scale is negative. From (-1,1,1) the cached x returns
    /// to 1; with positive x nothing changes.
    /// </summary>
    void TurnSpriteToDefault()
    {
        if (gameObject.transform.localScale.x < 0)
        {
            spriteOrientation.x *= -1;
            gameObject.transform.localScale = spriteOrientation;
        }
    }


}

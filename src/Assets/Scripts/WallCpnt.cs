/*
 * Controls how a wall cube looks. Each time it is enabled, it plays the default clip of its legacy
 * Animation component and schedules ResetScale for one second later. Every frame it copies
 * GameRoot's shared wall color onto its SpriteRenderer. Two helpers map the pair of previous and
 * current map mode to a transition named CubeAnim, then the first letter of each mode joined by 2,
 * then Color. One helper plays it through the legacy Animation component, the other through an
 * Animator. Both read lastGameMode and gameMode from GameRoot when called, so they must run after
 * those fields hold the new mode; a pair of equal modes has no entry, and nothing is played.
 */
using UnityEngine;

public class WallCpnt : CubeCpnt
{
    /// <summary>
    /// Runs on every enable, not just the first, so each time the wall appears the default clip
    /// replays from the start.
    /// </summary>
    void OnEnable()
    {
        ChangeColorInstantly();
        // The method is looked up by its name string, so renaming ResetScale means changing this
        // literal as well; the call fires once, one second of scaled game time after enabling.
        Invoke("ResetScale", 1f);
    }

    void Update()
    {
        // Reassigned every frame, so the wall follows any change to GameRoot.wallColor with no
        // extra call, and a color set on this renderer elsewhere is overwritten by the next
        // Update.
        GetComponent<SpriteRenderer>().color = GameRoot.instance.wallColor;
    }

    // Call when ChangeColor interrupt action 
    public void ChangeColor()
    {
    }

    public void ChangeColorInstantly()
    {

        // Play with no clip name starts the component's default clip; the object needs an
        // Animation component, since the result of GetComponent is used without a check.
        GetComponent<Animation>().Play();
    }

    public void ResetScale()
    {
    }


    /// <summary>
    /// Picks a legacy Animation transition from GameRoot.lastGameMode as the source and gameMode as
    /// the target; the null check lets walls without an Animation component skip the lookup.
    /// </summary>
    void UseAnimation()
    {
        if (GetComponent<Animation>())
        {

            // The outer switch picks the source mode and the inner switch the target; the clip
            // name encodes both, so Red to Blue plays CubeAnimR2BColor. A lastGameMode value not
            // listed here matches no case and plays nothing.
            switch (GameRoot.instance.lastGameMode)
            {
                // From Default all five colors have a clip, for example Default to Yellow plays
                // CubeAnimD2YColor; Default to Default has none, so the wall keeps its current
                // pose.
                case MapType.Default:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animation>().Play("CubeAnimD2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animation>().Play("CubeAnimD2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animation>().Play("CubeAnimD2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animation>().Play("CubeAnimD2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animation>().Play("CubeAnimD2PColor");
                            break;
                    }
                    break;
                // From Red the other four colors and Default are covered; Red to Red has no entry
                // and plays nothing.
                case MapType.Red:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Green:
                            GetComponent<Animation>().Play("CubeAnimR2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animation>().Play("CubeAnimR2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animation>().Play("CubeAnimR2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animation>().Play("CubeAnimR2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animation>().Play("CubeAnimR2DColor");
                            break;
                    }
                    break;
                // From Green, a change back to Default plays CubeAnimG2DColor; Green to Green has
                // no entry and plays nothing.
                case MapType.Green:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animation>().Play("CubeAnimG2RColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animation>().Play("CubeAnimG2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animation>().Play("CubeAnimG2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animation>().Play("CubeAnimG2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animation>().Play("CubeAnimG2DColor");
                            break;
                    }
                    break;
                // From Yellow, a change to Purple plays CubeAnimY2PColor; Yellow to Yellow is not
                // listed, so nothing plays.
                case MapType.Yellow:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animation>().Play("CubeAnimY2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animation>().Play("CubeAnimY2GColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animation>().Play("CubeAnimY2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animation>().Play("CubeAnimY2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animation>().Play("CubeAnimY2DColor");
                            break;
                    }
                    break;
                // From Blue, a change to Green plays CubeAnimB2GColor; Blue to Blue is not listed
                // and plays nothing.
                case MapType.Blue:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animation>().Play("CubeAnimB2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animation>().Play("CubeAnimB2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animation>().Play("CubeAnimB2YColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animation>().Play("CubeAnimB2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animation>().Play("CubeAnimB2DColor");
                            break;
                    }
                    break;
                // From Purple, a change to Red plays CubeAnimP2RColor; Purple to Purple is not
                // listed, so no clip starts.
                case MapType.Purple:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animation>().Play("CubeAnimP2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animation>().Play("CubeAnimP2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animation>().Play("CubeAnimP2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animation>().Play("CubeAnimP2BColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animation>().Play("CubeAnimP2DColor");
                            break;
                    }
                    break;

            }
        }
    }

    /// <summary>
    /// Same mapping as UseAnimation, but Animator.Play jumps straight to a state with the given
    /// name, so the controller needs a state for each of these names; the null check skips walls
    /// without an Animator.
    /// </summary>
    void UseAnimator()
    {
        if (GetComponent<Animator>())
        {

            // Keep this table in step with the one in UseAnimation: both encode the same thirty
            // transitions, six source modes with five targets each.
            switch (GameRoot.instance.lastGameMode)
            {
                // Default as source: each of the five colors has a state, for example Default to
                // Blue plays CubeAnimD2BColor, and Default to Default plays nothing.
                case MapType.Default:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animator>().Play("CubeAnimD2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animator>().Play("CubeAnimD2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animator>().Play("CubeAnimD2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animator>().Play("CubeAnimD2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animator>().Play("CubeAnimD2PColor");
                            break;
                    }
                    break;
                // Red as source: Red to Default plays CubeAnimR2DColor; a repeat of Red finds no
                // case.
                case MapType.Red:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Green:
                            GetComponent<Animator>().Play("CubeAnimR2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animator>().Play("CubeAnimR2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animator>().Play("CubeAnimR2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animator>().Play("CubeAnimR2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animator>().Play("CubeAnimR2DColor");
                            break;
                    }
                    break;
                // Green as source: Green to Yellow plays CubeAnimG2YColor; a repeat of Green finds
                // no case.
                case MapType.Green:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animator>().Play("CubeAnimG2RColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animator>().Play("CubeAnimG2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animator>().Play("CubeAnimG2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animator>().Play("CubeAnimG2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animator>().Play("CubeAnimG2DColor");
                            break;
                    }
                    break;
                // Yellow as source: Yellow to Red plays CubeAnimY2RColor; Yellow to Yellow leaves
                // the Animator in its current state.
                case MapType.Yellow:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animator>().Play("CubeAnimY2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animator>().Play("CubeAnimY2GColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animator>().Play("CubeAnimY2BColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animator>().Play("CubeAnimY2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animator>().Play("CubeAnimY2DColor");
                            break;
                    }
                    break;
                // Blue as source: Blue to Purple plays CubeAnimB2PColor; Blue to Blue leaves the
                // Animator as it is.
                case MapType.Blue:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animator>().Play("CubeAnimB2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animator>().Play("CubeAnimB2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animator>().Play("CubeAnimB2YColor");
                            break;
                        case MapType.Purple:
                            GetComponent<Animator>().Play("CubeAnimB2PColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animator>().Play("CubeAnimB2DColor");
                            break;
                    }
                    break;
                // Purple as source: Purple to Default plays CubeAnimP2DColor; Purple to Purple
                // finds no case and changes nothing.
                case MapType.Purple:
                    switch (GameRoot.instance.gameMode)
                    {
                        case MapType.Red:
                            GetComponent<Animator>().Play("CubeAnimP2RColor");
                            break;
                        case MapType.Green:
                            GetComponent<Animator>().Play("CubeAnimP2GColor");
                            break;
                        case MapType.Yellow:
                            GetComponent<Animator>().Play("CubeAnimP2YColor");
                            break;
                        case MapType.Blue:
                            GetComponent<Animator>().Play("CubeAnimP2BColor");
                            break;
                        case MapType.Default:
                            GetComponent<Animator>().Play("CubeAnimP2DColor");
                            break;
                    }
                    break;

            }
        }
    }

}

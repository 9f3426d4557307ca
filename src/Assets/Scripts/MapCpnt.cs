/*
 * Sets up one map segment each time it is enabled. For each kind of hazard or pickup, it hides all
 * placed variants, then activates one random pick and links it to its partner: a door with a key,
 * an instant block with its trigger, a continuous block with its trigger, and an entry vortex with
 * an exit vortex. It also resets the flower light and its walls, and shows the power-color pickups
 * only on certain map site indices. OnDisable removes the event links that OnEnable added. Three
 * public methods relay the color-change and wall-scale-reset events to their subscribers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapCpnt : MonoBehaviour
{
    public delegate void VoidFunc();
    public event VoidFunc ChangeColor;
    public event VoidFunc ChangeColorInstantly;
    public event VoidFunc ResetScale;
    /// <summary>
    /// These hold the pair chosen in the latest OnEnable, so OnDisable can unhook it.
    /// </summary>
    public PowerDownDoorKeyCpnt key;
    public PowerDownDoorCpnt door;
    public PowerDownBlockInstant instantBlock;
    public PowerDownBlockInstantTrigger instantBlockTrigger;
    public PowerDownBlockContinuely continuelyBlock;
    public PowerDownBlockContinuelyTriger continuelyBlockTrigger;
    public PowerUpFlowerLight flowerLight;
    public List<PowerColorCpnt> powerColors = new List<PowerColorCpnt>();
    public List<PowerDownDoorKeyCpnt> keys = new List<PowerDownDoorKeyCpnt>();
    public List<PowerDownDoorCpnt> doors = new List<PowerDownDoorCpnt>();
    public List<PowerDownBlockInstant> instantBlocks = new List<PowerDownBlockInstant>();
    public List<PowerDownBlockInstantTrigger> instantBlockTriggers = new List<PowerDownBlockInstantTrigger>();
    public List<PowerDownBlockContinuely> continuelyBlocks = new List<PowerDownBlockContinuely>();
    public List<PowerDownBlockContinuelyTriger> continuelyBlockTriggers = new List<PowerDownBlockContinuelyTriger>();
    public List<PowerUpFlowerWall> flowerWalls = new List<PowerUpFlowerWall>();
    public List<PowerDownBlockLaserGroupBlack> blackLasers = new List<PowerDownBlockLaserGroupBlack>();
    public List<PowerDownBlockLaserGroupWhite> whiteLasers = new List<PowerDownBlockLaserGroupWhite>();
    public List<PowerDownVortex> vortex_in = new List<PowerDownVortex>();
    public List<PowerDownVortex> vortex_out = new List<PowerDownVortex>();


    void Start()
    {

    }


    /// <summary>
    /// Runs on every activation, so a re-enabled map gets a new random layout.
    /// </summary>
    void OnEnable()
    {
        ConfigPowerColor();
        ConfigPowerDoorNKey();
        ConfigPowerDownBlockInstant();
        ConfigPowerDownBlockContinuely();
        ConfigPowerDownVortex();
        ConfigPowerUpFlower();
    }
    /// <summary>
    /// Door/key and instant-block links are event subscriptions added on each enable. Without
    /// removing them, a key picked again later would also open earlier doors. The continuous-block
    /// and vortex links are plain assignments that get overwritten instead.
    /// </summary>
    void OnDisable()
    {
        if (door != null && key != null)
        {
            key.keyEvent -= door.OpenDoor;
            door = null;
            key = null;
        }
        if (instantBlock != null && instantBlockTrigger != null)
        {
            instantBlockTrigger.eventTrigger -= instantBlock.OpenDoor;
            instantBlock = null;
            instantBlockTrigger = null;
        }
    }

    /// <summary>
    /// With no subscribers, this does nothing.
    /// </summary>
    public void ChangeMode()
    {
        if (ChangeColor != null)
        {
            ChangeColor();
        }
    }

    public void ResetWallScale()
    {
        if (ResetScale != null)
        {
            ResetScale();
        }
    }
    public void ChangeModeInstantly()
    {
        if (ChangeColorInstantly != null)
        {
            ChangeColorInstantly();
        }
    }

    private void ConfigPowerColor()
    {
        if (powerColors.Count > 0)
        {
            // The pickups show only at site indices 1, 4, 7 and so on. At 0, 2, 3, 5 and similar
            // indices they are hidden.
            if (MapMgr.mapSiteIndex % 3 == 1)
            {
                for (int i = 0; i < powerColors.Count; i++)
                {
                    powerColors[i].gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < powerColors.Count; i++)
                {
                    powerColors[i].gameObject.SetActive(false);
                }
            }

        }
    }
    public void HidePowerColors()
    {
        for (int i = 0; i < powerColors.Count; i++)
        {
            powerColors[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Acts only when at least one door and one key exist. The door and key are drawn
    /// independently, and the integer Random.Range excludes its upper bound, so any index from 0 to
    /// Count-1 can come up.
    /// </summary>
    private void ConfigPowerDoorNKey()
    {
        if (doors.Count > 0 && keys.Count > 0)
        {
            for (int i = 0; i < doors.Count; i++)
            {
                doors[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < keys.Count; i++)
            {
                keys[i].gameObject.SetActive(false);
            }

            door = doors[UnityEngine.Random.Range(0, doors.Count)];
            key = keys[UnityEngine.Random.Range(0, keys.Count)];
            door.gameObject.SetActive(true);
            // Expects a SkeletonAnimation on the door's first child's first child, and resets it
            // so a reused door starts from its initial animation.
            door.transform.GetChild(0).GetChild(0).GetComponent<SkeletonAnimation>().Reset();
            key.gameObject.SetActive(true);
            key.keyEvent += door.OpenDoor;
        }

    }
    private void ConfigPowerDownBlockInstant()
    {
        if (instantBlocks.Count > 0 && instantBlockTriggers.Count > 0)
        {
            for (int i = 0; i < instantBlocks.Count; i++)
            {
                instantBlocks[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < instantBlockTriggers.Count; i++)
            {
                instantBlockTriggers[i].gameObject.SetActive(false);
            }

            instantBlock = instantBlocks[UnityEngine.Random.Range(0, instantBlocks.Count)];
            instantBlockTrigger = instantBlockTriggers[UnityEngine.Random.Range(0, instantBlockTriggers.Count)];
            instantBlock.gameObject.SetActive(true);
            instantBlock.transform.GetChild(0).GetChild(0).GetComponent<SkeletonAnimation>().Reset();
            instantBlockTrigger.gameObject.SetActive(true);
            // Same pattern as the door and key: the chosen trigger's event opens only the chosen
            // block.
            instantBlockTrigger.eventTrigger += instantBlock.OpenDoor;
        }

    }
    private void ConfigPowerDownBlockContinuely()
    {
        if (continuelyBlocks.Count > 0 && continuelyBlockTriggers.Count > 0)
        {
            for (int i = 0; i < continuelyBlocks.Count; i++)
            {
                continuelyBlocks[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < continuelyBlockTriggers.Count; i++)
            {
                continuelyBlockTriggers[i].gameObject.SetActive(false);
            }

            continuelyBlock = continuelyBlocks[UnityEngine.Random.Range(0, continuelyBlocks.Count)];
            continuelyBlockTrigger = continuelyBlockTriggers[UnityEngine.Random.Range(0, continuelyBlockTriggers.Count)];
            continuelyBlock.gameObject.SetActive(true);
            continuelyBlockTrigger.gameObject.SetActive(true);
            // The link is a field assignment, so it replaces whatever block an earlier enable had
            // set.
            continuelyBlockTrigger.block = continuelyBlock;
        }

    }

    /// <summary>
    /// Exits unless both lists have entries. Exactly one entry and one exit vortex are active
    /// afterwards, each targeting the other's transform.
    /// </summary>
    private void ConfigPowerDownVortex()
    {
        if (vortex_in.Count == 0 || vortex_out.Count == 0)
        {
            return;
        }
        for (int i = 0; i < vortex_in.Count; i++)
        {
            vortex_in[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < vortex_out.Count; i++)
        {
            vortex_out[i].gameObject.SetActive(false);
        }
        PowerDownVortex _in = vortex_in[UnityEngine.Random.Range(0, vortex_in.Count)];
        PowerDownVortex _out = vortex_out[UnityEngine.Random.Range(0, vortex_out.Count)];

        _in.gameObject.SetActive(true);
        _out.gameObject.SetActive(true);
        _in.target_Vortex = _out.transform;
        _out.target_Vortex = _in.transform;
    }
    /// <summary>
    /// The light and every wall are reverted before the light receives the list. The light gets the
    /// same List object, so later changes to flowerWalls are visible through specialCube.
    /// </summary>
    private void ConfigPowerUpFlower()
    {
        if (flowerLight == null)
        {
            return;
        }
        flowerLight.gameObject.SetActive(true);
        flowerLight.Revert();
        for (int i = 0; i < flowerWalls.Count; i++)
        {
            flowerWalls[i].Revert();
        }
        flowerLight.specialCube = flowerWalls;
    }
    private void ConfigLaser()
    {

    }
}

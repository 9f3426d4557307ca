/*
 * Scrolls the main camera upward at the current mode's speed and spawns the next map just before
 * the view reaches the top of the highest one. It also writes the height climbed into
 * testData.meters. The camera stays still until GameRoot's state first becomes RunningState, and
 * after that it keeps moving whatever the state, until SetMenuState stops it again.
 */
using UnityEngine;

/// <summary>
/// 主摄像机：游戏运行时按当前模式的速度上升，生成上方的地图并记录米数
/// </summary>
public class CameraCpnt : MonoBehaviour
{
    private const float mapHeight = 1024f;
    private const float unitsPerMeter = 100f;

    //菜单、结束界面和教程中静止
    private bool isStill = true;

    void Update()
    {
        GameRoot root = GameRoot.instance;
        if (isStill)
        {
            if (!(root.curState is RunningState))
            {
                return;
            }
            isStill = false;
        }

        transform.localPosition += new Vector3(0, CurSpeed() * Time.deltaTime);

        //视野到达最上方地图顶端之前生成下一张地图
        if (transform.localPosition.y + root.sizeDelta.y / 2 >= (MapMgr.mapSiteIndex - 1) * mapHeight)
        {
            // With mapSiteIndex 3 the threshold is 2048, so with sizeDelta.y 1000 a camera at y
            // 1548 has its top edge at 2048 and spawns a map.
            MapMgr.SpawnMap(root.gameMode);
        }
        // At 100 units per meter, y 2550 gives 25 meters, because the cast truncates.
        root.testData.meters = (int)(transform.localPosition.y / unitsPerMeter);
    }

    public void SetMenuState()
    {
        isStill = true;
    }

    public void ExitToturialState()
    {
        isStill = false;
    }

    private float CurSpeed()
    {
        GameDataBase data = GameRoot.instance.testData;
        switch (GameRoot.instance.gameMode)
        {
            case MapType.Red:
                return data.cameraRedSpeed;
            case MapType.Green:
                return data.cameraGreenSpeed;
            case MapType.Yellow:
                return data.cameraYellowSpeed;
            case MapType.Blue:
                return data.cameraBlueSpeed;
            case MapType.Purple:
                return data.cameraPurpleSpeed;
            default:
                // Initial, Default and Test all share the default speed.
                return data.cameraDefaultSpeed;
        }
    }
}

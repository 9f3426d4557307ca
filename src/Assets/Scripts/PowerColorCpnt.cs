/*
 * When the player touches this pickup, it picks a different random colour mode and applies it
 * through GameRoot. It then hands MapMgr the new mode with the parent map, hides that map's colour
 * pickups and bumps the ChangeMode bonus on the running panel.
 */
using UnityEngine;

/// <summary>
/// 换色道具：角色碰到后换成另一种颜色模式，前方地图换成该颜色
/// </summary>
public class PowerColorCpnt : CubeCpnt
{
    private static MapType[] colors = { MapType.Red, MapType.Green, MapType.Yellow, MapType.Blue, MapType.Purple };

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player")
        {
            return;
        }
        GameRoot root = GameRoot.instance;
        MapType mode = root.gameMode;
        // Rerolls until the pick differs from the current mode; from Initial, Default or Test the
        // first pick always differs, since those modes are not in colors.
        while (mode == root.gameMode)
        {
            mode = colors[Random.Range(0, colors.Length)];
        }
        root.gameMode = mode;
        root.ChangeMode();
        MapMgr.ReplaceNewMap(mode, transform.parent.gameObject);
        transform.parent.GetComponent<MapCpnt>().HidePowerColors();
        UIMgr.curPanel.GetComponent<RunningPanelCpnt>().FlushBonusTotal(LabelType.ChangeMode);
    }
}

/*
 * Every frame, casts a short 2D ray from each child object and stores whether it hit. It then
 * reads the sixteen results as four sides of four rays and turns each side into a contact code.
 */
using UnityEngine;

//up 0, right 1, down 2, left 3
public class RayDeterminOnRole : MonoBehaviour
{
    public bool[] RayResult;

    private void Start()
    {
        // Holds one flag per child. More than 16 children would index past the end.
        RayResult = new bool[16];
    }

    void Update()
    {
        RayDetermin();
    }

    private void RayDetermin()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            // Casts 0.1 units along each child's up direction. The mask 1 << 9 means only
            // colliders on layer 9 count.
            RaycastHit2D hit = Physics2D.Raycast(t.position, t.up, 0.1f, 1 << 9);
            if (hit.collider != null)
            {
                RayResult[i] = true;
            }
            else
            {
                RayResult[i] = false;
            }
            Debug.DrawRay(t.position, t.up, Color.white);
        }

    }
    public int DeterminUp()
    {
        return Determin(0);
    }
    public int DeterminRight()
    {
        return Determin(4);

    }
    public int DeterminDown()
    {
        return Determin(8);
    }
    public int DeterminLeft()
    {
        return Determin(12);
    }
    /// <summary>
    /// Returns 0 when none of the side's four rays hit, 1 when only the first hits, and 2 when only
    /// the fourth hits. Any other combination returns 3. For example, first and fourth both hitting
    /// gives 3.
    /// </summary>
    private int Determin(int start)
    {
        if (!RayResult[start] && !RayResult[start + 1] && !RayResult[start + 2] && !RayResult[start + 3])
        {
            return 0;
        }
        else if (RayResult[start] && !RayResult[start + 1] && !RayResult[start + 2] && !RayResult[start + 3])
        {
            return 1;
        }
        else if (!RayResult[start] && !RayResult[start + 1] && !RayResult[start + 2] && RayResult[start + 3])
        {
            return 2;
        }
        else
        {
            return 3;
        }

    }
}

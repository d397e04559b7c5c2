/*
 * Keeps the registry of PullOverPoint objects and answers position lookups by character type and
 * lane.
 */
using KWCore.Utils;
using NaughtyAttributes;
using System.Collections.Generic;
using UnityEngine;

public class PullOverPoints : MonoSingleton<PullOverPoints>
{
    [SerializeField]
    [ReadOnly]
    private List<PullOverPoint> m_pullOverPoints = new List<PullOverPoint>();
    
    public void Register(PullOverPoint point)
    {
        m_pullOverPoints.Add(point);
    }

    public void UnRegister(PullOverPoint point)
    {
        // Remove takes only the first occurrence, so a point registered twice stays in the list
        // once.
        if (m_pullOverPoints.Contains(point))
        {
            m_pullOverPoints.Remove(point);
        }
    }

    public Vector3 GetPullOverPointForLane(CharacterType charType, int lane)
    {
        Vector3 point = Vector3.zero;
        // The loop does not stop at a match, so the last matching point in the list wins; with no
        // match the result is Vector3.zero.
        for (int i = 0; i < m_pullOverPoints.Count; i++)
        {
            PullOverPoint pullOverPointData = m_pullOverPoints[i];
            if (pullOverPointData.CharType() == charType)
            {
                if (pullOverPointData.GetLane() == lane)
                {
                    point = pullOverPointData.GetPos();
                }
            }
        }

        return point;
    }

    protected override void Init(){}
}

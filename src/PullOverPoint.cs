/*
 * Marks a pull-over position in the scene with a lane and a character type; it registers with
 * PullOverPoints in Awake and unregisters on destroy, so lookups only see live points.
 */
using UnityEngine;

public class PullOverPoint : MonoBehaviour
{
    [SerializeField]
    private int m_lane = -1;

    [SerializeField]
    private CharacterType m_charType;

    private void Awake()
    {
        PullOverPoints.Instance.Register(this);
    }

    private void OnDestroy()
    {
        PullOverPoints.Instance.UnRegister(this);
    }

    public CharacterType CharType()
    {
        return m_charType;
    }

    public int GetLane()
    {
        return m_lane;
    }

    public Vector3 GetPos()
    {
        return transform.position;
    }
}

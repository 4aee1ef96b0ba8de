/*
 * Records the resting height of each active non-wheel child of a chassis. When the part is
 * selected, it lowers all of them by wheelDeltaPosY from those recorded heights.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LengthSet
{
    [SerializeField]
    public Transform childs;
    [SerializeField]
    public float childsLocalPosY;
}

public class LengthSetting : MonoBehaviour
{
    public float wheelDeltaPosY;
    public Transform chassis;
    public List<LengthSet> lengthSet = new List<LengthSet>();

    private void Awake()
    {
        if (chassis)
        {
            foreach (Transform child in chassis)
            {
                if (child.gameObject.activeSelf)
                {
                    // Only direct children are visited. Names containing "wheel" or "Wheel" are
                    // skipped, so wheels keep their height while the rest shift.
                    if (child.gameObject.name.Contains("wheel") || child.gameObject.name.Contains("Wheel"))
                    {
                        continue;
                    }
                    
                    LengthSet _lengthSet = new LengthSet();
                    
                    _lengthSet.childs = child;
                    _lengthSet.childsLocalPosY = child.localPosition.y;
                    
                    lengthSet.Add(_lengthSet);
                }
            }
        }           
    }
    
    /// <summary>
    /// New positions come from the stored heights, not the current ones, so repeated selections
    /// don't accumulate. A stored y of 0.5 with a delta of 0.1 gives 0.4 every time. A false
    /// argument leaves positions unchanged.
    /// </summary>
    private void OnBtnPart(bool selected)
    {
        if (selected)
        {
            foreach (LengthSet _lengthSet in lengthSet)
            {
                var localPos = _lengthSet.childs.localPosition;
                localPos.y = _lengthSet.childsLocalPosY - wheelDeltaPosY;
                _lengthSet.childs.localPosition = localPos;
            }
        }
    }
}

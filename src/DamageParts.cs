/*
 * Gathers mesh filters to deform and passes them by SendMessage to components on this GameObject:
 * the count first, then each mesh, then SetDeformation. SetNoDamageParts sends a reset instead
 * before applying.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageParts : MonoBehaviour
{
    public List<MeshFilter> deformMeshesList;

    public void AddDamagePart(MeshFilter part)
    {
        deformMeshesList.Add(part);
    }

    public void SetDamageParts()
    {
        SendMessage("SetDeformMeshesLength", deformMeshesList.Count);
        
        foreach (MeshFilter part in deformMeshesList)
        {
            SendMessage("SetDeformMeshes", part);
        }
        
        SendMessage("SetDeformation");
    }

    public void SetNoDamageParts()
    {
        SendMessage("ResetDeformMeshes");
        
        SendMessage("SetDeformation");
    }
}

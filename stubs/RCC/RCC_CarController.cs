// Plain stand-in for the car-physics package's car controller (not its code): it keeps the meshes
// a crash would deform and whether deformation is on. There is no physics here.
using System.Linq;
using UnityEngine;

public class RCC_CarController : MonoBehaviour
{
    public MeshFilter[] deformableMeshFilters = new MeshFilter[0];
    public bool useDamage;
    int count;

    void SetDeformMeshesLength(int length)
    {
        deformableMeshFilters = new MeshFilter[length];
        count = 0;
    }

    void SetDeformMeshes(MeshFilter mesh)
    {
        deformableMeshFilters[count++] = mesh;
    }

    void ResetDeformMeshes()
    {
        deformableMeshFilters = new MeshFilter[0];
        count = 0;
    }

    void SetDeformation()
    {
        useDamage = deformableMeshFilters.Length > 0;
        Debug.Log(name + " deforms: " + string.Join(", ", deformableMeshFilters.Select(m => m ? m.name : "none")));
    }
}

/*
 * Spins its object about its local forward axis at rotateSpeed degrees per second, starting after
 * a random delay of 0 to 8 seconds.
 */
using System.Collections;
using UnityEngine;

public class Spinner : MonoBehaviour
{
    private bool isRotate;
    public float rotateSpeed = 50f;
    
    private void Start()
    {
        StartCoroutine("StartWindMotor"); 
    }

    private void Update()
    {
        if (isRotate)
        {
            transform.Rotate(Vector3.forward, rotateSpeed * Time.deltaTime);
        }
    }

    private IEnumerator StartWindMotor()
    {
        yield return new WaitForSeconds(Random.Range(0f, 8f));

        isRotate = true;
    }
}

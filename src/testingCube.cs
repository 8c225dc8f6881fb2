/*
 * Each frame, moves the object while keys are held: A and D shift it along x, W and S along y, and
 * Q stops its Rigidbody's linear motion, with a log message per held key.
 */
using UnityEngine;
using UnityEngine.Rendering.VirtualTexturing;

public class testingCube : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       

        // GetKey is true on every frame the key is held, and each check runs separately, so
        // holding A and D together cancels out.
        if(Input.GetKey(KeyCode.A))
        {
            Debug.Log("A key was pressed");
            // Scaling by Time.deltaTime keeps the speed at 0.5 units per second at any frame rate:
            // at 60 fps each frame moves about 0.0083 units.
            transform.position = new Vector3(transform.position.x - (.5f * Time.deltaTime), transform.position.y, transform.position.z);
        }

        if(Input.GetKey(KeyCode.D))
        {
            Debug.Log("D key was pressed");
            transform.position = new Vector3(transform.position.x + (.5f * Time.deltaTime), transform.position.y, transform.position.z);
        }

        if(Input.GetKey(KeyCode.W))
        {
            Debug.Log("W key was pressed");
            transform.position = new Vector3(transform.position.x, transform.position.y + (.5f * Time.deltaTime), transform.position.z);
        }

        if (Input.GetKey(KeyCode.S))
        {
            Debug.Log("S key was pressed");
            transform.position = new Vector3(transform.position.x, transform.position.y - (.5f * Time.deltaTime), transform.position.z);
        }

        if (Input.GetKey(KeyCode.Q))
        {
            Debug.Log("Q key was pressed");
            // Only linear velocity is zeroed, so any spin continues.
            gameObject.GetComponent<Rigidbody>().linearVelocity = new Vector3(0, 0, 0);
        }
    }
}

/*
 * Runs the thunder demo. Manipulator 0 carries a light and is switched on at random spots for
 * short random flashes by the Thunder coroutine, which Start runs in an endless loop. Update moves
 * sceneryLight to the cursor's raycast hit and enables manipulator 1 only while the left button is
 * held. The mouse orbits the rig and Q and E zoom.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PlaygroundExampleThunder : MonoBehaviour 
{
    public  Transform sceneryLight;

    private ManipulatorObject thunderManipulator;
    private ManipulatorObject sceneryManipulator;
    private Light thunderLight;
    private Transform thisTransform;
    private Camera cam;
    private float nextThunder;
    /// <summary>
    /// Manipulator 0 must have a Light on its transform, used as the flash.
    /// </summary>
    public IEnumerator Start()
    {
        thunderManipulator = Playground.GetManipulator(0);
        sceneryManipulator = Playground.GetManipulator(1);

        thunderLight = thunderManipulator.transform.GetComponent(typeof(Light)) as Light;

        thisTransform = transform;
        cam = Camera.main;

        // Endless loop: waits for each Thunder run, then one more frame, so an early return from
        // Thunder costs only one frame.
        while(true)
        {
            yield return StartCoroutine(Thunder());
            yield return null;
        }
    }
    public void Update()
    {
        var ray = cam.ScreenPointToRay(Input.mousePosition);
        var hit = new RaycastHit();
        // With no hit, the light is parked at y 1000, away from the scene.
        if(Physics.Raycast(ray, out hit)) sceneryLight.position = hit.point;
        else sceneryLight.position = new Vector3(0,1000,0);
        sceneryManipulator.enabled = Input.GetMouseButton(0);

        Vector3 rotation = thisTransform.rotation.eulerAngles;
        rotation += new Vector3(Input.GetAxis("Mouse Y") * 100 * Time.deltaTime, -Input.GetAxis("Mouse X") * 100 * Time.deltaTime % 360, 0);
        // Pitch is clamped to 0..35 degrees here.
        rotation.x = Mathf.Clamp(rotation.x, 0, 35);
        thisTransform.rotation = Quaternion.Euler(rotation);

        float zoom = cam.fieldOfView;
        if(Input.GetKey(KeyCode.Q)) zoom += 100 * Time.deltaTime;
        if(Input.GetKey(KeyCode.E)) zoom -= 100 * Time.deltaTime;
        cam.fieldOfView = Mathf.Clamp(zoom, 26, 80);
    }
    public IEnumerator Thunder()
    {
        // Before nextThunder, Thunder returns at once; its initial value of zero lets the first
        // flash fire right away.
        if(Time.time > nextThunder)
        {
            thunderManipulator.enabled = true;
            thunderLight.enabled = true;

            // Each flash is placed at a random point with x in ±12, y in ±5 and z in ±10.
            thunderManipulator.transform.position = new Vector3(Random.Range(-12.0f, 12.0f), thunderManipulator.transform.position.y, thunderManipulator.transform.position.z);
            thunderManipulator.transform.position = new Vector3(thunderManipulator.transform.position.x, Random.Range(-5.0f, 5.0f), thunderManipulator.transform.position.z);
            thunderManipulator.transform.position = new Vector3(thunderManipulator.transform.position.x, thunderManipulator.transform.position.y, Random.Range(-10.0f, 10.0f));
        
            // The flash lasts a random 0.1 to 1 second.
            yield return new WaitForSeconds(Random.Range(0.1f, 1.0f));

            // The gap to the next flash, counted from when this one ends, is 0.001 to 2 seconds.
            nextThunder = Time.time + Random.Range(0.001f, 2.0f);
            thunderManipulator.enabled = false;
            thunderLight.enabled = false;
        }
    }
}

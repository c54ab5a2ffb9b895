/*
 * Drives the paint demo scene. Update turns the camera rig from the axis inputs, zooms with Q and
 * E, and sends mouse buttons to painting, erasing or lifting. Paint and Erase raycast from the
 * cursor and pass hits to the Playground particle system. LiftRigidbody drags a clicked body on a
 * spring joint and throws it on release. Each interaction object is paired by index with a
 * manipulator whose strength follows the object's speed, and is kept inside clampRect every
 * physics step.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PlaygroundExamplePaint : MonoBehaviour 
{
    public  float eraseRadius = 1.0f;
    public  LayerMask paintMask;
    public  Rigidbody[] interactionObjects;
    public  Rect clampRect;

    private bool isLiftingRigidbody;
    private PlaygroundParticles particles;
    private Transform thisTransform;
    private Camera cam;
    private Transform camTransform;
    [System.NonSerialized]
    public static Color32 selectedColor = Color.white;
    public void Awake()
    {
        thisTransform = transform;
        cam = Camera.main;
        camTransform = cam.transform;
    }
    public IEnumerator Start()
    {
        // Particle system 0 is the one painted on and erased from.
        particles = Playground.GetParticles(0);
        yield return null;
        // Bodies are made non-kinematic and woken one frame after Start begins.
        for(int i = 0, j = interactionObjects.Length; i < j; ++i)
        {
            interactionObjects[i].isKinematic = false;
            interactionObjects[i].WakeUp();
        }
    }
    public void Update()
    {
        Vector3 rotation = thisTransform.rotation.eulerAngles;
        rotation += new Vector3(Input.GetAxis("Vertical") * 100 * Time.deltaTime, -Input.GetAxis("Horizontal") * 100 * Time.deltaTime % 360, 0);
        // Pitch is clamped to 0..25 degrees; yaw is left free.
        rotation.x = Mathf.Clamp(rotation.x, 0, 25);
        thisTransform.rotation = Quaternion.Euler(rotation);

        float zoom = cam.fieldOfView;
        if(Input.GetKey(KeyCode.Q)) zoom += 100 * Time.deltaTime;
        if(Input.GetKey(KeyCode.E)) zoom -= 100 * Time.deltaTime;
        // Field of view changes by 100 degrees per second and stays between 26 and 80.
        cam.fieldOfView = Mathf.Clamp(zoom, 26, 80);

        // Holding Space with the left button skips painting; holding LeftShift on the press skips
        // lifting, so each modifier leaves one action running alone.
        if(Input.GetMouseButton(0) && !Input.GetKey(KeyCode.Space)) Paint();
        if(Input.GetMouseButton(1)) Erase();
        if(Input.GetMouseButtonDown(0) && !Input.GetKey(KeyCode.LeftShift)) StartCoroutine(LiftRigidbody());
    }
    public void FixedUpdate()
    {
        for(var i = 0; i < interactionObjects.Length; ++i)
        {
            // Manipulator i follows interactionObjects[i]: strength is half the speed, capped at
            // 10, so 8 units/s gives 4 and 30 units/s gives 10.
            Playground.GetManipulator(i).strength = Mathf.Clamp(interactionObjects[i].velocity.magnitude * 0.5f, 0, 10);
            ClampObject(interactionObjects[i]);
        }
    }
    public void Paint()
    {
        // No paint is laid while a body is being dragged, because the same left button drives
        // both.
        if(isLiftingRigidbody) return;
        var ray = cam.ScreenPointToRay(Input.mousePosition);
        var hit = new RaycastHit();
        // Only colliders in paintMask within 100 units take paint; the hit transform is passed
        // along as the parent.
        if(Physics.Raycast(ray, out hit, 100, paintMask.value)) Playground.Paint(particles, hit.point, hit.normal, hit.transform, selectedColor);
    }
    public void Erase()
    {
        var ray = cam.ScreenPointToRay(Input.mousePosition);
        var hit = new RaycastHit();
        // Erasing uses no layer mask, so any collider within 100 units sets the center of the
        // erase sphere.
        if(Physics.Raycast(ray, out hit, 100)) Playground.Erase(particles, hit.point, eraseRadius);
    }
    public IEnumerator LiftRigidbody()
    {
        var hit = new RaycastHit();
        var ray = cam.ScreenPointToRay(Input.mousePosition);
        // Only a hit collider that has a Rigidbody starts a drag; otherwise the flag is just
        // cleared below.
        if(Physics.Raycast(ray, out hit, 100) && hit.rigidbody)
        {
            var rb = hit.rigidbody;
            var dragPos = Vector3.zero;
            var previousPos = Vector2.zero;
            var dragDelta = Vector2.zero;

            rb.angularVelocity = Vector3.zero;
            rb.velocity = Vector3.zero;

            // A kinematic anchor body is placed at the hit point and tied to the clicked body by a
            // stiff spring joint with infinite break force and torque; moving the anchor pulls the
            // body along.
            var sjGameObject = new GameObject("Fixed Joint");
            var sjTransform = sjGameObject.transform;
            var sjRigidbody = sjGameObject.AddComponent(typeof(Rigidbody)) as Rigidbody;
            var springJoint = sjGameObject.AddComponent(typeof(SpringJoint)) as SpringJoint;
            sjTransform.position = hit.point;
            sjRigidbody.isKinematic = true;
            springJoint.connectedBody = rb;
            springJoint.spring = 1000.0f;
            springJoint.damper = 1.0f;
            springJoint.breakForce = Mathf.Infinity;
            springJoint.breakTorque = Mathf.Infinity;
            // Blocks Paint until the drag ends.
            isLiftingRigidbody = true;
            while(Input.GetMouseButton(0))
            {
                // The cursor is unprojected at the hit point's depth in camera space, so the drag
                // stays at the distance where the body was grabbed.
                dragPos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camTransform.InverseTransformPoint(hit.point).z));
                // The anchor closes 10*deltaTime of the remaining gap per step, for example 20% at
                // deltaTime 0.02.
                sjTransform.position = Vector3.Lerp(sjTransform.position, camTransform.TransformDirection(camTransform.InverseTransformPoint(dragPos).x, dragPos.y, dragPos.z), (10 * Time.deltaTime));
                // Screen-space mouse movement since the previous step; the last value becomes the
                // throw impulse.
                dragDelta = (Input.mousePosition - (Vector3)previousPos);
                previousPos = Input.mousePosition;

                // y is held within yMin..yMax, while x and z are both held within the xMin..xMax
                // range.
                if(sjTransform.position.y > clampRect.yMax) sjTransform.position = new Vector3(sjTransform.position.x, clampRect.yMax, sjTransform.position.z);
                else if(sjTransform.position.y < clampRect.yMin) sjTransform.position = new Vector3(sjTransform.position.x, clampRect.yMin, sjTransform.position.z);
                
                if(sjTransform.position.x < clampRect.xMin) sjTransform.position = new Vector3(clampRect.xMin, sjTransform.position.y, sjTransform.position.z);
                else if(sjTransform.position.x > clampRect.xMax) sjTransform.position = new Vector3(clampRect.xMax, sjTransform.position.y, sjTransform.position.z);
                
                if(sjTransform.position.z < clampRect.xMin) sjTransform.position = new Vector3(sjTransform.position.x, sjTransform.position.y, clampRect.xMin);
                else if(sjTransform.position.z > clampRect.xMax) sjTransform.position = new Vector3(sjTransform.position.x, sjTransform.position.y, clampRect.xMax);
                yield return typeof(WaitForFixedUpdate);
            }
            // The joint object is destroyed once the button is released, which frees the body.
            Object.Destroy(sjGameObject);
            // The last drag delta is turned into world space along the camera's axes and applied
            // as an impulse.
            rb.AddForce(camTransform.TransformDirection(dragDelta.x, dragDelta.y, 0), ForceMode.Impulse);
        }
        // Runs whether or not a body was hit, so a missed click also clears the flag.
        isLiftingRigidbody = false;
    }
    /// <summary>
    /// Tests use the position read on entry; a body outside a bound is put back on it and that
    /// velocity component is reversed and halved, so a y velocity of -6 below yMin becomes +3.
    /// </summary>
    public void ClampObject(Rigidbody r)
    {
        var pos = r.position;
        if(pos.y > clampRect.yMax)
        {
            r.position = new Vector3(r.position.x, clampRect.yMax, r.position.z);
            r.velocity = new Vector3(r.velocity.x, -r.velocity.y * 0.5f, r.velocity.z);
        }
        else if(pos.y < clampRect.yMin)
        {
            r.position = new Vector3(r.position.x, clampRect.yMin, r.position.z);
            r.velocity = new Vector3(r.velocity.x, -r.velocity.y * 0.5f, r.velocity.z);
        }
        if(pos.x < clampRect.xMin)
        {
            r.position = new Vector3(clampRect.xMin, r.position.y, r.position.z);
            r.velocity = new Vector3(-r.velocity.x * 0.5f, r.velocity.y, r.velocity.z);
        }
        else if(pos.x > clampRect.xMax)
        {
            r.position = new Vector3(clampRect.xMax, r.position.y, r.position.z);
            r.velocity = new Vector3(-r.velocity.x * 0.5f, r.velocity.y, r.velocity.z);
        }
        if(pos.z < clampRect.xMin)
        {
            r.position = new Vector3(r.position.x, r.position.y, clampRect.xMin);
            r.velocity = new Vector3(r.velocity.x, r.velocity.y, -r.velocity.z * 0.5f);
        }
        else if(pos.z > clampRect.xMax)
        {
            r.position = new Vector3(r.position.x, r.position.y, clampRect.xMax);
            r.velocity = new Vector3(r.velocity.x, r.velocity.y, -r.velocity.z * 0.5f);
        }
    }
}

/*
 * Flies a computer-controlled craft around a loop of waypoints. Start collects every Transform
 * under path except path itself into nodes; each physics step then casts sensor rays, turns toward
 * the current node, moves forward at a fixed 500 units per second and advances to the next node
 * within 120 units, wrapping to the first after the last. The rays are only drawn for debugging
 * and do not change the course. Path needs at least one child, since nodes[currentNode] is read
 * every step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Jobs;

//SIMPLEST AI - Follows way points from path object. Dont has the life span time
public class ShipEngine : MonoBehaviour
{
    public Transform path;
    private float speed = 500;
    private List<Transform> nodes;
    private int currentNode = 0;
    public float maxSteerAngel = 270;

    public Vector3 centerOfMass;

    [Header("Sensors")]
    public float sensorLength = 5f;
    public float frontSensorPosition = 0.5f;
    public float frontSideSensorPosition = 0.2f;
    public float frontSensorAngle = 30;


    private void Start()
    {
        // GetComponentsInChildren includes the parent itself and nested children, hence the filter
        // below.
        Transform[] pathTransform = path.GetComponentsInChildren<Transform>();
        nodes = new List<Transform>();

        for (int i = 0; i < pathTransform.Length; i++)
        {
            if (pathTransform[i] != path.transform)
            {
                nodes.Add(pathTransform[i]);
            }
        }

    }

    private void FixedUpdate()
    {
        Sensors();
        ApplySteer();
        ApplyPitch();
        Drive();
        CheckWayPointDistance();


    }

    private void Sensors()
    {
        RaycastHit hit;
        // Offsets are added to world x and z, so the ray origins do not turn with the craft.
        Vector3 sensorStartPos = transform.position;
        sensorStartPos.z += frontSensorPosition;


        //front Central Sensor
        Physics.Raycast(sensorStartPos, transform.forward, out hit, sensorLength);
        Debug.DrawLine(sensorStartPos, hit.point);

        //left sensor
        sensorStartPos.x += frontSideSensorPosition;
        Physics.Raycast(sensorStartPos, transform.forward, out hit, sensorLength);
        Debug.DrawLine(sensorStartPos, hit.point);

        Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward, out hit, sensorLength);

        //right sensor
        sensorStartPos.x -= 2 * frontSideSensorPosition;
        Physics.Raycast(sensorStartPos, transform.forward, out hit, sensorLength);
        Debug.DrawLine(sensorStartPos, hit.point);
        Physics.Raycast(sensorStartPos, Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward, out hit, sensorLength);
        Debug.DrawLine(sensorStartPos, hit.point);
    }

    /** Mathod to find out if the distance between the waypoint is TOO close
    * if true ++ to waypon list count.
    */
    private void CheckWayPointDistance()
    {
        if (Vector3.Distance(transform.position, nodes[currentNode].position) < 120f)
        {
            if (currentNode == nodes.Count - 1)
            {
                currentNode = 0;
            }
            else
            {
                currentNode += 1;
            }

        }
    }

    /** Update the speed related variables to match the dynamic speed of the flying object
     */
    private void Drive()
    {
        //basic vector3 change
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    private void ApplySteer()
    {
        // x divided by the distance is the sine of the node's sideways angle, from −1 to 1; a node
        // dead ahead gives no turn, while one straight to the right gives 270 × 10 = 2700 degrees
        // per second.
        Vector3 relativeVector = transform.InverseTransformPoint(nodes[currentNode].position);
        float newSteer = (relativeVector.x / relativeVector.magnitude) * maxSteerAngel;
        transform.Rotate(Vector3.up * newSteer * 10 * Time.deltaTime);
    }
    private void ApplyPitch()
    {
        // Uses the height share the same way, without the ×10, and rotates about the local down
        // axis; a node 45 degrees above straight ahead gives about 0.71 × 270 ≈ 191 degrees per
        // second.
        Vector3 relativeVector = transform.InverseTransformPoint(nodes[currentNode].position);
        float newPitch = (relativeVector.y / relativeVector.magnitude) * maxSteerAngel;
        transform.Rotate(Vector3.down * newPitch * Time.deltaTime);
    }
    /** Ossolete function to detcet CPU object getting into CPU Vehicle */
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.ToLower().Equals("cpu_vehicles"))
        {
        }
    }
}

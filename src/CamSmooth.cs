/*
 * Drives a chase camera behind the selected car. Start resets the static air and ground flags,
 * appends the car's transform to Target and finds its child named CamView, then schedules Init 0.2
 * seconds later to put the camera 3 units above and 5 behind that child. Each LateUpdate then
 * moves the player transform to a point 3.5 units behind and 3 above Target[0], eases the camera
 * toward that point and turns it to face the car.
 */
using UnityEngine;
using System.Collections.Generic;

public class CamSmooth : MonoBehaviour {

    public Transform player;

    public List<Transform> Target;

    public GameObject CamView1;
    GameObject wantedBike;
    GameObject playerPos;
    public float distance = 1.0f;
    public float height = 2.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public static int camchangeangle = 30;
    public static float angle = 37f;
    float speed;
    public static bool isinAir;
    public static bool isFinalGround;

    float SpeedVal;

    int CamCount;

    // Use this for initialization
    void Start()
    {
        isFinalGround = false;
        isinAir = false;
        // The index is the one-based selection minus one; since this appends to the list,
        // Target[0] is this car only when Target starts out empty.
        Target.Add(GameManager.staticscript.mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].transform);
        if (Target[0].FindChild("CamView"))
        {

            CamView1 = Target[0].FindChild("CamView").gameObject;
        }

        else
        {
            CamView1 = null;
            Debug.LogError("Add Camview Object in Player");
        }





        Debug.Log(">>>>>>>>>>>>>>>>>>" + Target[0].FindChild("CamView"));

        Invoke("Init", 0.2f);
    }


    void Init()
    {
        transform.position = CamView1.transform.position + new Vector3(0, 3.0f, -5f);
    }


    void Camview1()
    {

        player.transform.position = Target[0].transform.position;
        Vector3 posi = Target[0].transform.position;
        posi.z -= 3.5f;
        posi.y += 3f;
        player.transform.position = posi;

         // The follow rate grows with car speed: at 10 units/s SpeedVal is 2, so at 60 fps each
         // frame closes about 3% of the gap, and a stopped car leaves the camera where it is.
         SpeedVal = Target[0].GetComponent<Rigidbody>().velocity.magnitude / 5;
        transform.position = Vector3.Lerp(transform.position, player.transform.position, SpeedVal * Time.deltaTime);
        transform.LookAt(Target[0].transform);
    }



    void Camview2()
    {
        player.transform.position = Target[0].transform.position;
        Vector3 posi = Target[0].transform.position;
        posi.z -= 2.5f;
        posi.y -= 0.75f;
        player.transform.position = posi;

        speed = Mathf.Lerp(0.5f, 50f, 20 * Time.deltaTime);
        height = Mathf.Lerp(-2f, 7f, 2 * Time.deltaTime);
        distance = Mathf.Lerp(5f, 10f, 2 * Time.deltaTime);

        transform.position = Vector3.Lerp(transform.position, player.transform.position, 5 * Time.deltaTime);
        transform.LookAt(player.transform);
    }


    void LateUpdate()
    {

        if (isinAir)
        {
            CamCount = 1;
        }
        else
        {
            CamCount = 0;

        }
        switch (CamCount)
        {
            case  0:
                Camview1();
                break;
            case  1:
                Camview1();
                break;
           
        }
    }




    // Update is called once per frame
    void Update()
    {

    }
}

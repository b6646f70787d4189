/*
 * On each enable, picks one of four stone setups at random and stores a position value and an x
 * force for it. Because Random.Range with ints excludes its upper bound, Range is 1 to 4 and
 * exactly one branch matches; for example, Range 3 gives stonePos 125 and ForceInX 10. It then
 * reads speedtest from the PowerUpManager on GameManager to choose a speed band.
 */
using UnityEngine;

public class Testfall : MonoBehaviour {

   
    private int Range;
    public GameObject fallingStone;
    private GameObject test;
    private float stonePos;
    private float ForceInX;
    public GameObject RoolinfObs;
    private bool obsComeTest=true;
    void OnEnable(){
        bool val=true;
        
       
        // Farther positions pair with weaker force, running from 100 with 15 to 130 with 6.
        Range = Random.Range(1, 5);
        if (Range == 1)
        {
            stonePos = 100f;
            ForceInX = 15;
        }
        else if (Range == 2)
        {
            stonePos = 110f;
            ForceInX = 12;
        }
        else if (Range == 3)
        {
            stonePos = 125f;
            ForceInX = 10;
        }
        else if (Range == 4)
        {
            stonePos = 130f;
            ForceInX = 6;
        }

        if (GameObject.Find("GameManager").GetComponent<PowerUpManager>().speedtest <= 2.3f)
        {
            if (val)
            {
                val = false;
            }
        }
        else
            if (GameObject.Find("GameManager").GetComponent<PowerUpManager>().speedtest > 2.3f && GameObject.Find("GameManager").GetComponent<PowerUpManager>().speedtest <= 2.5f)
            {
                if (val)
                {
                    val = false;
                }
            }
            else
                if (GameObject.Find("GameManager").GetComponent<PowerUpManager>().speedtest > 2.5f && GameObject.Find("GameManager").GetComponent<PowerUpManager>().speedtest <= 3.8f)
                {
                    if (val)
                    {
                        val= false;
                    }
                }

    }
	void Update () {

        if (test != null)
        {
            if (obsComeTest)
            {
                obsComeTest = false;
            }
        }
       
       
	}
}

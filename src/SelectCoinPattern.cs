/*
 * Each time this object is enabled after the first three seconds from Start, it places a coin
 * pattern at a random spawn point. The pattern comes from AllArrayHolderScript on GameManager, is
 * moved to the chosen point with z forced to 0, and is then activated along with its children.
 */
using UnityEngine;
using System.Collections;

public class SelectCoinPattern : MonoBehaviour {

    private AllArrayHolderScript allArrayScript;

    public GameObject[] coinsSpawnPointArray;
    private GameObject target;
    private bool startCoinPattern = false;
    // Use this for initialization
    void Start()
    {

        allArrayScript = GameObject.Find("GameManager").GetComponent<AllArrayHolderScript>();
       
        StartCoroutine(StartCoinPattern());
       
    }

    void OnEnable()
    {
        if (startCoinPattern)
        {
            allArrayScript = GameObject.Find("GameManager").GetComponent<AllArrayHolderScript>();
            // The int Range excludes its max, so the index stays within the array.
            int spawnIndex = Random.Range(0, coinsSpawnPointArray.Length);
            target = allArrayScript.SelectCoinPattern();            
            target.transform.position = coinsSpawnPointArray[spawnIndex].transform.position;
            target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, 0);
            target.SetActiveRecursively(true);
        }
    }

    IEnumerator StartCoinPattern()
    {
        yield return new WaitForSeconds(3);
        startCoinPattern = true;
    }
}

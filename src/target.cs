/*
 * Ends a level when this object collides with one tagged Destination: it freezes the bike's and
 * _Sedan_6a's rigidbodies, switches cameras, and starts a coroutine that after 1.5 seconds hides
 * the bike sound and timer, shows the levelcomplete object and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class target : MonoBehaviour
{
    public GameObject levelcomplete;
    public GameObject camera3;
    public GameObject camera4;
    public GameObject camera9;
    public GameObject _Maincamera9;
    public GameObject Timer;
    public Rigidbody _Sedan_6a;
    public GameObject _Bikesound;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnCollisionEnter(Collision col)
    {      
        if (col.gameObject.tag == "Destination")
        {
            print(col.gameObject.name);
            // FindObjectOfType returns the first active BikeControl found, and a kinematic body
            // stops responding to forces and collisions, so both vehicles are held in place.
            FindObjectOfType<BikeControl>().GetComponent<Rigidbody>().isKinematic = true;
            _Sedan_6a.isKinematic = true;
            camera4.SetActive(false);
            camera3.SetActive(true);
            camera9.SetActive(true);
            _Maincamera9.SetActive(false);
            if (PlayerPrefs.GetInt("Levelnumber") == 0)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 1)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 2)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 3)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 4)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 5)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 6)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 7)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 8)
            { }
            if (PlayerPrefs.GetInt("Levelnumber") == 9)
            { }
            StartCoroutine(lvlcomplete());
        }
        
        
    }
    IEnumerator lvlcomplete()
    {
        // WaitForSeconds counts scaled time, so this delay elapses before timeScale is zeroed
        // below.
        yield return new WaitForSeconds(1.5f);
        _Bikesound.SetActive(false);
        Timer.SetActive(false);
        levelcomplete.SetActive(true);
        // A timeScale of 0 stops scaled time and physics and persists across scene loads until
        // something sets it back.
        Time.timeScale = 0;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

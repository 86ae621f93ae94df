using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Des_S : MonoBehaviour
{
    public float TimeDes = 0.5f;

    // Start is called before the first frame update
    private void Start()
    {
        // Destroys this object TimeDes seconds after Start. WaitForSeconds uses scaled time, so a
        // zero time scale holds it off.
        StartCoroutine("DesThisOb", TimeDes);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private IEnumerator DesThisOb(float timedes)
    {
        yield return new WaitForSeconds(timedes);
        Destroy(gameObject);
    }
}

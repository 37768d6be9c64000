/*
 * Component whose Awake, Start and Update methods are all empty.
 */
using UnityEngine;

public class IAttempts : MonoBehaviour {

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }
}

/*
 * A clEffect subclass whose Start and Update hooks do nothing.
 */
using UnityEngine;




public class clEffect_B : clEffect
{
    void Start() 
    {

    }


    void Update() 
    {

    }
}

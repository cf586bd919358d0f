using UnityEngine;
using System.IO.Ports;

public class ButtonPress : MonoBehaviour {

    SerialPort sp = new SerialPort("Com3", 9600); // linking our device to the game

    // Use this for initialization
    void Start () {
        sp.Open();
        // A 1 ms timeout keeps ReadByte from stalling the frame. The timeout exception is caught
        // below.
        sp.ReadTimeout = 1;

    }

    // Update is called once per frame
    void Update () {
        if (sp.IsOpen) // reads data from the button press
        {
            try
            {
                // Only a byte with value 1 counts as a press.
                if (sp.ReadByte() == 1) // a pressed result (read a byte one press = 1)
                {
                    Debug.Log("True");
                }

            }
            catch (System.TimeoutException)
            {
                // read timeouts are expected when no button was pressed
            }

        }
    }

    // Releases the port when the object is destroyed or the scene changes
    void OnDestroy () {
        sp.Close();
    }
}

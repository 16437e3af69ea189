/*
 * Exposes Application.Quit as a method that UI events can call.
 */
using UnityEngine;

namespace CytaRia.Scripts.Utils
{
    public class ExitComponent : MonoBehaviour
    {
        public void Exit()
        {
            Application.Quit();
        }
    }
}

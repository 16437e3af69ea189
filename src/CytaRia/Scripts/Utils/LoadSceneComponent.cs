/*
 * Loads a scene by name through SceneManager, replacing the loaded scenes in single mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CytaRia.Scripts.Utils
{
    public class LoadSceneComponent : MonoBehaviour
    {
        public void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}

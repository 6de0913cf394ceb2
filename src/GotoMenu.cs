/*
 * Loads "MenuScene" one second after start through a string-named Invoke.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class GotoMenu : MonoBehaviour {

    void Start()
    {
        Invoke("Gomenu", 1);
    }

    void Gomenu()
    {
        SceneManager.LoadScene("MenuScene");
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneChanger : MonoBehaviour
{

    /// <summary>
    /// Carrega uma determinada cena e ainda armazena a cena atual no histórico, assim permitindo que ela possa ser recarregada caso seja necessário.
    /// </summary>
    /// <param name="newScene"> Nova cena que deverá ser carregada. </param>
    public void LoadScene(string newScene)
    {
        // The scene showing at the first load is recorded too, so the game can go back to it.
        if (sceneHistory.Count == 0) sceneHistory.Add(SceneManager.GetActiveScene().name);
        // The last entry is the scene just requested, which PreviousScene relies on.
        sceneHistory.Add(newScene);

        SceneManager.LoadScene(newScene);
    }

    public void CarregarCenaAnterior() => PreviousScene();

    /// <summary>
    /// Carrega a cena anterior, caso exista algum registro, aquém da cena atual, no histórico.
    /// </summary>
    /// <returns> Se a última cena for carregada, retorna verdadeiro, caso contrário retorna falso. </returns>
    public bool PreviousScene()
    {
        bool returnValue = false;

        // Needs two entries: the last is the scene showing now, the one before is the target.
        if (sceneHistory.Count >= 2)
        {
            returnValue = true;

            sceneHistory.RemoveAt(sceneHistory.Count - 1); // Remove a última cena do histórico.

            // Carrega o último registro do histórico.
            SceneManager.LoadScene(sceneHistory[sceneHistory.Count - 1]);
        }

        return returnValue;
    }

    /// <summary>
    /// Static, so the history outlives the scene loads that destroy each SceneChanger.
    /// </summary>
    private static List<string> sceneHistory = new List<string>();
}

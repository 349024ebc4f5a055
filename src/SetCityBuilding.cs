/*
 * Shows one of two environment objects based on the saved "Level" value: levels 1, 3 and 5 show
 * envoir1, and levels 2 and 4 show envoir2.
 */
using UnityEngine;

public class SetCityBuilding : MonoBehaviour
{
    public GameObject envoir1;
    public GameObject envoir2;

    void Start()
    {
        // Both start hidden, so any other level shows neither.
        envoir1.SetActive(false);
        envoir2.SetActive(false);

        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 5)
        {
            envoir1.SetActive(true);
            
        }

        if (PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 4 )
        {
            envoir2.SetActive(true);
          
        }
    }
}

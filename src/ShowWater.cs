/*
 * Offers a static Instance whose ShowSprite shows the water sprite for three seconds and then
 * hides it again.
 */
using UnityEngine;

public class ShowWater : MonoBehaviour
{
    public GameObject waterSprite;
    public static ShowWater Instance;
    void Start()
    {
        waterSprite.SetActive(false);
        // Instance is set only once Start runs.
        Instance = this;
    }

    void Update()
    {
        
    }


    public void ShowSprite()
    {
        waterSprite.SetActive(true);
        // Invoke finds HideSprite by its name.
        Invoke("HideSprite", 3);

    }

    void HideSprite()
    {
        waterSprite.SetActive(false);
    }

}

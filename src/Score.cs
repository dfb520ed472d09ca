using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{

    private Text text;
    private Controls player;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        player = FindObjectOfType<Controls>();

    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame from player.crystals. The total of 41 is fixed in the text.
        text.text = "Crystals: " + player.crystals + " / 41";
    }
}

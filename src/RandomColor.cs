/*
 * On wake, gives all three nitro lights one shared random color. The big light's alpha is kept
 * because only red, green and blue are replaced.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour
{
    public GameObject nitro_big;
    public GameObject nitro_small;
    public GameObject nitro_anim;
    private Color new_color;

    void Awake()
    {
        new_color = nitro_big.GetComponent<Light>().color;
        new_color.r = Random.Range(0.0F, 1.0F);
        new_color.g = Random.Range(0.0F, 1.0F);
        new_color.b = Random.Range(0.0F, 1.0F);
        nitro_big.GetComponent<Light>().color = new_color;
        nitro_small.GetComponent<Light>().color = new_color;
        nitro_anim.GetComponent<Light>().color = new_color;
    }
}

/*
 * Picks one sprite from backgrounds at random at Start and shows it on this object's
 * SpriteRenderer.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
    public Sprite[] backgrounds;
    SpriteRenderer spriteRender;
    void Start()
    {
        spriteRender = GetComponent<SpriteRenderer>();
        int i = Random.Range(0, backgrounds.Length);
        spriteRender.sprite = backgrounds[i];
    }
    void Update()
    {

    }
}

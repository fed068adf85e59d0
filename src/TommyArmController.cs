/*
 * Swaps the arm sprite between one-handed and two-handed weapon art, and hides the arm's child
 * objects on death.
 */
using UnityEngine;

public class TommyArmController : MonoBehaviour
{
    public Sprite spriteOnHandWp;
    public Sprite spriteTwoHandWp;
    private SpriteRenderer sprHand;
    void Awake()
    {
        sprHand = GetComponent<SpriteRenderer>();
    }
    public void ChangeToOneHand()
    {
        sprHand.sprite = spriteOnHandWp;
    }

    public void ChangeToTwoHand()
    {
        sprHand.sprite = spriteTwoHandWp;
    }

    public void HandDead()
    {
        // Only direct children are deactivated; the arm's own renderer stays visible.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}

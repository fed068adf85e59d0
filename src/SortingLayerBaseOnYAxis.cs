using UnityEngine;

public enum TypeSorting
{
    Initial,
    Update
};

/// <summary>
/// Draws a sprite in front of those higher up the street: its order falls as its y rises. Initial
/// orders it once by the y given; Update keeps ordering it by its own y every frame.
/// </summary>
public class SortingLayerBaseOnYAxis : MonoBehaviour
{
    private TypeSorting typeSorting = TypeSorting.Initial;

    public void Initial(float y, TypeSorting type)
    {
        typeSorting = type;
        Sort(y);
    }

    void Update()
    {
        if (typeSorting == TypeSorting.Update)
        {
            Sort(transform.position.y);
        }
    }

    void Sort(float y)
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            sprite.sortingOrder = -Mathf.RoundToInt(y * 100);
        }
    }
}

/*
 * Moves this object among its siblings, which for UI changes the draw order. MoveUp(1) on sibling
 * index 2 gives index 3, and MoveDown subtracts instead.
 */
using UnityEngine;

public class ReorderHierachy : MonoBehaviour {

    public void MoveUp(int i)
    {
        gameObject.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() + i);
    }

    public void MoveDown(int i)
    {
        gameObject.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() - i);
    }

    public void SetAsFirstSibling()
    {
        gameObject.transform.SetAsFirstSibling();
    }

    public void SetAsLastSibling()
    {
        gameObject.transform.SetAsLastSibling();
    }
}

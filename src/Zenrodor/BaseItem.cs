/*
 * Base for the items that ItemPool shows one at a time. IsHidden lets the pool toggle them.
 */
using UnityEngine;

namespace Zenrodor
{
    public abstract class BaseItem : MonoBehaviour
    {
        public abstract void Display();

        public abstract void Hide();

        public abstract bool IsHidden();
    }
}

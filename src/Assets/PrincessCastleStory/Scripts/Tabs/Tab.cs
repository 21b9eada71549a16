/*
 * Base for the tabs that TabManager switches between. Subclasses decide what showing and hiding
 * mean.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public abstract class Tab : MonoBehaviour
    {
        public abstract void Show();

        public abstract void Hide();
    }
}

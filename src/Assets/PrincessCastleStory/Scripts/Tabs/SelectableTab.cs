/*
 * A tab that shows and hides itself by switching its own GameObject on and off when TabManager
 * changes tabs.
 */
using UnityEngine;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public class SelectableTab : Tab
    {
        public override void Show()
        {
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

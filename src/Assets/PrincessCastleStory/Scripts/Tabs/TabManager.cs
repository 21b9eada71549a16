/*
 * Keeps one tab visible at a time. Changing tab hides the current tab before showing the new one,
 * and Awake opens startTab if it is set.
 */
using UnityEngine;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public class TabManager : MonoBehaviour
    {
        public Tab startTab;

        private Tab currentTab;

        internal void Awake()
        {
            if (startTab != null)
                ChangeTab(startTab);
        }

        public void ChangeTab(Tab tab)
        {
            if (currentTab != null)
                currentTab.Hide();
            currentTab = tab;
            currentTab.Show();
        }
    }
}

/*
 * Inspector-set pair of a state icon and an objective container, which SwitchState shows or hides
 * together.
 */
namespace WelbeVel.Modules.MiniGames.Models
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    [Serializable]
    public class MiniGameModel
    {
        [Header("State Icon")]
        [SerializeField]
        private Image StateIcon;

        [Header("Objective Parent")]
        [SerializeField]
        private GameObject ObjectiveParent;

        public void SwitchState(bool state)
        {
            // Each part is optional: an unassigned field is skipped, so a model with only one of
            // them set still works.
            if (this.StateIcon != null)
            {
                this.StateIcon.enabled = state;
            }

            if (this.ObjectiveParent != null)
            {
                this.ObjectiveParent.SetActive(state);
            }
        }
    }
}

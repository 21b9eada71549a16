/*
 * Scene entry point that builds the notifications context in Awake, passing itself as the root
 * view.
 */
using UnityEngine;
using strange.extensions.context.impl;
namespace WelbeVel.Modules.Notifications.Config
{
    public class NotificationsRoot : ContextView
    {
        private void Awake()
        {
            context = new NotificationsContext(this);
        }
    }
}

/*
 * Command the notifications context runs on StartSignal; Execute performs no work.
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Controllers
{
    public class StartNotificationsCommand : Command
    {
        public override void Execute()
        {
        }

    }
}

/*
 * Distinct view type mapped to NotEnoughMoneyMediator; all of its behavior is inherited.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Notifications.Views
{
    public class NotEnoughMoneyView : BaseNotificationView
    {

    }
}

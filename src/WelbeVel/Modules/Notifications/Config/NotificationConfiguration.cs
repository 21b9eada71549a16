/*
 * Holds the labels and extra values for a notification as read-only properties that the
 * constructor fills once. Yes, no and close labels passed as null are stored as NOTSETVALUE, while
 * the title and question are kept exactly as given.
 */
using System;

namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : NotificationConfiguration.cs
     * @description         : Class that configs the notification.
     * @create date         : 07/08/2016
     * @last change date    : 09/08/2016
     */
	public class NotificationConfiguration
    {
        /// <summary>
        /// Stored in place of any yes, no or close label that is passed as null.
        /// </summary>
        public const string NOTSETVALUE = "NotSet";

        public string TitleLabel            { get { return _titleLabel; } }
        public string QuestionLabel         { get { return _questionLabel; } }
        public string YesButtonLabel        { get { return _yesButtonLabel; } }
        public string NoButtonLabel         { get { return _noButtonLabel; } }
        public string CloseButtonLabel      { get { return _closeButtonLabel; } }
        public System.Object[] ExtraParameters{ get { return _extraParameters; } }

        string _titleLabel;
        string _questionLabel;
        string _yesButtonLabel;
        string _noButtonLabel;
        string _closeButtonLabel;
        System.Object[] _extraParameters;

        /// <summary>
        /// Example: with a title, a question and only "Yes", the no and close labels become
        /// NOTSETVALUE. With no extra arguments, params supplies an empty array, so ExtraParameters
        /// is empty; it stays null only when null is passed explicitly.
        /// </summary>
        public NotificationConfiguration(string title, string question, string yes = null, string no = null, string close = null,  params System.Object[] extra)
        {

            string Y = yes, N = no, C = close;

            if (yes == null)
                Y = NOTSETVALUE;
            if (no == null)
                N = NOTSETVALUE;
            if (close == null)
                C = NOTSETVALUE;

            Instantiation(title, question, Y, N, C);

            if (extra != null)
            {
                _extraParameters = extra;
            }
        }
        /// <summary>
        /// Runs after the defaults are applied and keeps whatever it is given, including a null
        /// title or question.
        /// </summary>
        void Instantiation(string title, string question, string yes, string no, string close)
        {
            _titleLabel = title;
            _questionLabel = question;
            _yesButtonLabel = yes;
            _noButtonLabel = no;
            _closeButtonLabel = close;
        }
    }

}

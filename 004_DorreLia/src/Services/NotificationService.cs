/*
 * Shows modal AppKit alerts and, where buttons are offered, turns the user's click into a Boolean.
 * Each call blocks until the alert is dismissed.
 */
using System;
using AppKit;
using DorreLia.Logic;
using Foundation;

namespace DorreLia.Services
{
    public static class NotificationService
    {
        public static void Notify(string title, string message, NSAlertStyle style)
        {


            // Here the title argument goes into InformativeText and message into MessageText. The
            // other two methods do the reverse.
            var myAlert = new NSAlert()
            {
                AlertStyle = style,
                InformativeText = title,
                MessageText = message
            };

            myAlert.RunModal();


        }
        public static Boolean NotifyOkCancel(string title, string message, NSAlertStyle style)
        {

            var myAlert = new NSAlert()
            {
                AlertStyle = style,
                InformativeText = message,
                MessageText = title,

            };
            // OK, Cancel
            myAlert.AddButton("Ok");
            myAlert.AddButton("Cancel");
            myAlert.ShowsSuppressionButton = false;

            // RunModal returns 1000 for the first button added, which is "Ok", so only Ok yields
            // true and Cancel yields false.
            if (myAlert.RunModal() == 1000)
            {
                return true;
            }

            return false;
        }

        public static Boolean NotifyOk(string title, string message, NSAlertStyle style)
        {

            var myAlert = new NSAlert()
            {
                AlertStyle = style,
                InformativeText = message,
                MessageText = title,

            };
            // OK
            myAlert.AddButton("Ok");
            myAlert.ShowsSuppressionButton = false;

            // Both branches return true, so the result cannot show which way the alert was closed.
            if (myAlert.RunModal() > 0)
            {
                return true;
            }

            return true;
        }


    }
}
